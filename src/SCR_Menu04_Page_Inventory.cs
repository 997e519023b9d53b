/*
 * Inventory page whose setup places one button at 76.5% of the screen width and 89.5% of its
 * height, sized 19% by 6.45%.
 */
using UnityEngine;

public class SCR_Menu04_Page_Inventory : SCR_Menu04_Page 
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
		Butrect.x = Screen.width * 0.765f;
		Butrect.y = Screen.height * 0.895f;
		Butrect.width = Screen.width * 0.19f;
		Butrect.height = Screen.height * 0.0645f;
		m_Buttons[0].SetRect(Butrect);
	}
}
