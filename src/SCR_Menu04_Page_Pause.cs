/*
 * Pause-menu page that replaces the base setup instead of calling it. It always uses background 0
 * whatever TexIndex is, binds its buttons the same way the base does, and places three buttons as
 * screen fractions.
 */
using UnityEngine;

public class SCR_Menu04_Page_Pause : SCR_Menu04_Page 
{
	public override void Awake()
	{
		base.Awake();
	}
	public override void SetupPage()
	{
		guiTexture.texture = m_Backgrounds[0];
		for( int i = 0; i < m_Buttons.Length; i ++ )
		{
			m_Buttons[i].m_Owner = this;
			m_Buttons[i].m_Controller = m_Controller;
			m_Buttons[i].Highlight(false);
		}
		
		Rect Butrect;
		
		Butrect = new Rect(0,0,0,0);
		
		// All three buttons share a height of 3.9% of the screen.
		Butrect.x = Screen.width * 0.826f;
		Butrect.y = Screen.height * 0.143f;
		Butrect.width = Screen.width * 0.117f;
		Butrect.height = Screen.height * 0.039f;
		m_Buttons[0].SetRect(Butrect);
		
		Butrect.x = Screen.width * 0.355f;
		Butrect.y = Screen.height * 0.040f;
		Butrect.width = Screen.width * 0.336f;
		Butrect.height = Screen.height * 0.039f;
		m_Buttons[1].SetRect(Butrect);
		
		Butrect.x = Screen.width * 0.0566f;
		Butrect.y = Screen.height * 0.1367f;
		Butrect.width = Screen.width * 0.106f;
		Butrect.height = Screen.height * 0.039f;
		m_Buttons[2].SetRect(Butrect);
	}
}
