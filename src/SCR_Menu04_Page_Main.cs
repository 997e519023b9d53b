/*
 * Main menu page that lays out four buttons after the base setup. Buttons 0 and 1 share one size
 * and x, at 53% and 28% of the height; buttons 2 and 3 share a smaller size and the same y, at
 * 54.9% and 18% of the width.
 */
using UnityEngine;

public class SCR_Menu04_Page_Main : SCR_Menu04_Page 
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
		
		Butrect.x = Screen.width * 0.2597f;
		Butrect.y = Screen.height * 0.53f;
		Butrect.width = Screen.width * 0.473f;
		Butrect.height = Screen.height * 0.104f;
		m_Buttons[0].SetRect(Butrect);
		
		Butrect.width = Screen.width * 0.473f;
		Butrect.height = Screen.height * 0.104f;
		
		Butrect.x = Screen.width * 0.2597f;
		Butrect.y = Screen.height * 0.28f;
		m_Buttons[1].SetRect(Butrect);
		
		Butrect.width = Screen.width * 0.27f;
		Butrect.height = Screen.height * 0.075f;
		
		Butrect.x = Screen.width * 0.549f;
		Butrect.y = Screen.height * 0.418f;
		
		m_Buttons[2].SetRect(Butrect);//trailer
		
		Butrect.x = Screen.width * 0.18f;
		m_Buttons[3].SetRect(Butrect);
	}
}
