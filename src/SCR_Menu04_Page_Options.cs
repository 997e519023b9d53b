/*
 * Options page with two buttons at y 0: button 0 is 18% of the width and flush right, and button 1
 * is 40% of the width starting at the left edge.
 */
using UnityEngine;

public class SCR_Menu04_Page_Options : SCR_Menu04_Page  
{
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
		
		Rect Butrect = new Rect(0,0,0,0);
		
		Butrect.width = Screen.width * 0.18f;
		Butrect.height = Screen.height * 0.1245f;
		// Width is set first because x is derived from it: on a 1024-wide screen, x is 1024 minus
		// 184.32, which is 839.68.
		Butrect.x = Screen.width - Butrect.width;
		Butrect.y = 0;
		
		
		m_Buttons[0].SetRect(Butrect);
		
		Butrect.x = Screen.width * 0;
		Butrect.y = Screen.height * 0;
		Butrect.width = Screen.width * 0.4f;
		Butrect.height = Screen.height * 0.1245f;
		
		m_Buttons[1].SetRect(Butrect);
		
	}
}
