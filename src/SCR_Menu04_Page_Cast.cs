/*
 * Page that shows a card overlay and three buttons sized as fractions of the screen after the base
 * setup. The overlay restarts at card 0 on every setup, and SwitchCard steps it using the
 * controller's TexIndex.
 */
using UnityEngine;

public class SCR_Menu04_Page_Cast : SCR_Menu04_Page 
{
	public SCR_Menu04_CardOverlay m_Overlay;
	public override void Awake()
	{
		base.Awake();
		
	}
	
	public override void Start()
	{
		base.Start();
		
	}
	
	public override void Update()
	{
		base.Update();
		
	}
	
	public override void SetupPage()
	{
		base.SetupPage();
		m_Overlay.SwitchImage(0,m_Controller.TexIndex);
		Rect overlayRect = new Rect(0,0,Screen.width,Screen.height);
		m_Overlay.guiTexture.pixelInset = overlayRect;		
		
		Rect Butrect = new Rect(0,0,Screen.width,Screen.height);
		Butrect.x = Screen.width * 0.6767f;
		Butrect.y = Screen.height * 0.026f;
		Butrect.width = Screen.width * 0.078f;
		Butrect.height = Screen.height * 0.065f;
		m_Buttons[0].SetRect(Butrect);
		
		Butrect.x = Screen.width * 0.24f;
		m_Buttons[1].SetRect(Butrect);
		
		Butrect.width = Screen.width * 0.18f;
		Butrect.height = Screen.height * 0.1245f;
		// Keeps the button flush with the right edge: on a 1024-wide screen, width 184.32 gives x
		// 839.68.
		Butrect.x = Screen.width - Butrect.width;
		Butrect.y = 0;
		
		
		m_Buttons[2].SetRect(Butrect);
		
	}
	
	public void SwitchCard(bool Next)
	{
		m_Overlay.SwitchImage(Next,m_Controller.TexIndex);
	}
}
