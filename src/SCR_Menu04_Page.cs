/*
 * Base menu page that stretches its background over the full screen in Awake. When shown, it picks
 * the background for the controller's TexIndex and binds each button to this page and to the
 * controller. m_Backgrounds needs an entry for every TexIndex the controller can produce.
 */
using UnityEngine;

/***********************************
Menu Background

Base script for large background image
for menu group
************************************/
public class SCR_Menu04_Page : MonoBehaviour
{
	public Texture[] m_Backgrounds;
	public SCR_Menu04_Controller m_Controller;
	public SCR_Menu04_Button[] m_Buttons;
	
	//Initialization
	
	public virtual void Awake()
	{
		
		Rect screenRect = new Rect(0,0,Screen.width,Screen.height);
		guiTexture.pixelInset = screenRect;
	}
	
	public virtual void Start()
	{
		
	}
	public virtual void Update()
	{
		
	}
	public virtual void SetupPage()
	{
		guiTexture.texture = m_Backgrounds[m_Controller.TexIndex];
		for( int i = 0; i < m_Buttons.Length; i ++ )
		{
			m_Buttons[i].m_Owner = this;
			m_Buttons[i].m_Controller = m_Controller;
			m_Buttons[i].Highlight(false);
		}
		Debug.Log("SETUP PAGE BASE");
	}
}
