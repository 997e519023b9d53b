/*
 * Drives a set of menu pages: Awake buckets the screen size into TexIndex and shows page 0, and
 * pages read TexIndex to pick their textures. Each frame, buttons under a touch or under the held
 * mouse are highlighted and remembered, and a later frame without the mouse held activates the
 * remembered button.
 */
using UnityEngine;

/***********************************
Menu Controller

Base class for Menu Controller, defines touch 
areas and layers, and acts as the master override
for click events
************************************/
public class SCR_Menu04_Controller : MonoBehaviour 
{	
	public SCR_Menu04_Page[] m_Pages;
	private bool m_Highlighted;
	private int m_ActivePage;
	private SCR_Menu04_Button m_ClickedButton;
	private int m_Ctlr_Button;
	private bool m_CtlrBool;
	private bool m_Ctlr_A;
	
	public int TexIndex;
	//Initialisation
	public virtual void Awake()
	{
		int w = Screen.width;
		int h = Screen.height;
		
		
		// Width decides the bucket, and height matters only for widths from 641 to 960: 960x640
		// gives 4, 960x720 gives 5, 1024x768 gives 6 and 1136x640 gives 7.
		if( w <= 426)
		{//320
			TexIndex = 0;
		}
		else if( w <= 470 )
		{//480x320
			TexIndex = 1;
		}
		else if( w <= 480)
		{//480
			TexIndex = 2;
		}
		else if( w <= 640)
		{//640x480
			TexIndex = 3;
		}
		else if( w <= 960)
		{//960x640 or 720
			if( h <=640)
			{
				TexIndex = 4;
			}
			else
			{
				TexIndex =5;
			}
		}
		else if( w <= 1024)
		{//1024x768
			TexIndex = 6;
		}
		else if( w <= 1136)
		{//1136x640
			TexIndex = 7;
		}
		else
		{//1536x1
			TexIndex = 8;
		}
		Debug.Log(TexIndex);
		SwitchPage(0);
		 
	}
	public virtual void Start()
	{

	}
	
	//Update function (called each frame)
	public virtual void Update()
	{
		if( Input.touchCount == 1)
		{
			m_Highlighted = true;
			Touch myTouch = Input.GetTouch(0);
			Vector2 touchPos = myTouch.position;
			
			m_Highlighted = false;
			for( int i = 0; i < m_Pages.Length; i ++ )
			{
				if( m_Pages[i].gameObject.active)
				{
					for( int j = 0; j < m_Pages[i].m_Buttons.Length; j ++)
					{
						// Every button on every active page is tested; when rects overlap, each
						// matching button is highlighted, but the last one in page and button
						// order becomes the clicked button.
						if( m_Pages[i].m_Buttons[j].m_ButtonRect.Contains(touchPos) && m_Pages[i].m_Buttons[j].gameObject.active)
						{
							m_ClickedButton = m_Pages[i].m_Buttons[j];
							m_Pages[i].m_Buttons[j].Highlight(true);
							m_Highlighted = true;
						}
						else
						{
							m_Pages[i].m_Buttons[j].Highlight(false);
						}
					}
				}
			}
		}
		
		if( Input.GetMouseButton(0) )
		{
			m_Highlighted = false;
			Vector2 touchPos = Input.mousePosition;
			
			for( int i = 0; i < m_Pages.Length; i ++ )
			{
				if( m_Pages[i].gameObject.active)
				{
					for( int j = 0; j < m_Pages[i].m_Buttons.Length; j ++)
					{
						if( m_Pages[i].m_Buttons[j].m_ButtonRect.Contains(touchPos) && m_Pages[i].m_Buttons[j].gameObject.active)
						{
							m_ClickedButton = m_Pages[i].m_Buttons[j];
							m_Pages[i].m_Buttons[j].Highlight(true);
							m_Highlighted = true;
						}
						else
						{
							m_Pages[i].m_Buttons[j].Highlight(false);
						}
					}
				}
			}
		}
		else if( m_Highlighted )
		{
			// The highlight left from an earlier frame fires the remembered button once, then
			// clears so the button does not fire again.
			m_Highlighted = false;
			m_ClickedButton.Activate();
		}
	}
	
	/// <summary>
	/// Deactivates all pages and hands each one this controller, then activates the chosen page and
	/// lets it lay out its buttons; page must be a valid index.
	/// </summary>
	public void SwitchPage(int page)
	{
		Debug.Log("SWITCHPAGE");
		for ( int i = 0; i < m_Pages.Length; i ++ )
		{
			m_Pages[i].m_Controller = this;
			m_Pages[i].gameObject.SetActiveRecursively(false);
		}
		
		m_Pages[page].gameObject.SetActiveRecursively(true);
		
		m_Pages[page].SetupPage();
		
		m_ActivePage = page;
		
		m_Ctlr_Button = 0;
		
	}
	
}
