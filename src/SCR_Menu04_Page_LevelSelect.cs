/*
 * Level-select page that cycles through zones, each a GameObject group with its own background,
 * using the arrow keys or ChangeZone. Setup lays out buttons 0 to 13 as screen fractions and then
 * reapplies the current zone. SwitchZone deactivates every zone, activates the chosen one and
 * swaps the background.
 */
using UnityEngine;

public class SCR_Menu04_Page_LevelSelect : SCR_Menu04_Page 
{
	/// <summary>
	/// Hides the inherited array: base SetupPage still indexes the inherited one by TexIndex, while
	/// this class indexes this one by zone.
	/// </summary>
	public new Texture[] m_Backgrounds;
	
	/// <summary>
	/// Needs at least as many entries as m_Backgrounds, because ChangeZone wraps on the backgrounds
	/// count and SwitchZone indexes both arrays.
	/// </summary>
	public GameObject[] m_Zones;
	
	/// <summary>
	/// The zone is not reset on setup, so returning to this page shows the last zone.
	/// </summary>
	private int m_CurrentZone;
	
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
		
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			ChangeZone(true);
		}
		if( Input.GetKeyDown(KeyCode.LeftArrow))
		{
			ChangeZone(false);
		}
	}
	
	/// <summary>
	/// Wraps in both directions: with three backgrounds, going up from 2 gives 0 and going down
	/// from 0 gives 2.
	/// </summary>
	public void ChangeZone(bool increase)
	{
		if( increase )
		{
			m_CurrentZone ++;
			if( m_CurrentZone == m_Backgrounds.Length)
			{
				m_CurrentZone = 0;
			}
		}
		else
		{
			m_CurrentZone --;
			if( m_CurrentZone == -1)
			{
				m_CurrentZone = m_Backgrounds.Length -1;
			}
		}
		SwitchZone(m_CurrentZone);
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
		
		// Buttons 2 and 1 share this size and y and differ only in x, at 2.5% and 94.5% of the
		// width.
		Butrect.x = Screen.width * 0.025f;
		Butrect.y = Screen.height * 0.025f;
		Butrect.width = Screen.width * 0.0265f;
		Butrect.height = Screen.height * 0.06f;
		m_Buttons[2].SetRect(Butrect);
		
		Butrect.x = Screen.width * 0.945f;
		m_Buttons[1].SetRect(Butrect);
		
		// The rects of buttons 3 and 4 overlap, so when both are active the controller keeps
		// button 4 as the clicked one.
		Butrect.x = Screen.width * 0.08f;
		Butrect.y = Screen.height * 0.14f;
		Butrect.width = Screen.width * 0.275f;
		Butrect.height = Screen.height * 0.405f;
		m_Buttons[3].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.31f;
		Butrect.y = Screen.height * 0.28f;
		Butrect.width = Screen.width * 0.245f;
		Butrect.height = Screen.height * 0.345f;
		m_Buttons[4].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.54f;
		Butrect.y = Screen.height * 0.14f;
		Butrect.width = Screen.width * 0.228f;
		Butrect.height = Screen.height * 0.425f;
		m_Buttons[5].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.685f;
		Butrect.y = Screen.height * 0.55f;
		Butrect.width = Screen.width * 0.245f;
		Butrect.height = Screen.height * 0.23f;
		m_Buttons[6].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.04f;
		Butrect.y = Screen.height * 0.55f;
		Butrect.width = Screen.width * 0.24f;
		Butrect.height = Screen.height * 0.24f;
		m_Buttons[7].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.085f;
		Butrect.y = Screen.height * 0.1f;
		Butrect.width = Screen.width * 0.215f;
		Butrect.height = Screen.height * 0.47f;
		m_Buttons[8].SetRect(Butrect);
		
		
		
		Butrect.x = Screen.width * 0.31f;
		Butrect.y = Screen.height * 0.27f;
		Butrect.width = Screen.width * 0.38f;
		Butrect.height = Screen.height * 0.29f;
		m_Buttons[9].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.68f;
		Butrect.y = Screen.height * 0.32f;
		Butrect.width = Screen.width * 0.285f;
		Butrect.height = Screen.height * 0.375f;
		m_Buttons[10].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.03f;
		Butrect.y = Screen.height * 0.215f;
		Butrect.width = Screen.width * 0.22f;
		Butrect.height = Screen.height * 0.38f;
		m_Buttons[11].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.25f;
		Butrect.y = Screen.height * 0.455f;
		Butrect.width = Screen.width * 0.21f;
		Butrect.height = Screen.height * 0.3f;
		m_Buttons[12].SetRect(Butrect);
		
		Butrect.x = Screen.width * 0.473f;
		Butrect.y = Screen.height * 0.39f;
		Butrect.width = Screen.width * 0.26f;
		Butrect.height = Screen.height * 0.35f;
		m_Buttons[13].SetRect(Butrect);
		
		
		Butrect.x = Screen.width * 0.473f;
		Butrect.y = Screen.height * 0.18f;
		Butrect.width = Screen.width * 0.485f;
		Butrect.height = Screen.height * 0.19f;
		
		// Also replaces the TexIndex background that the base setup has just set.
		SwitchZone(m_CurrentZone);
		
	}
	/// <summary>
	/// Only the chosen group stays active; zone must be a valid index into both arrays.
	/// </summary>
	private void SwitchZone(int zone)
	{
		for( int i = 0; i < m_Zones.Length; i ++)
		{
			m_Zones[i].SetActiveRecursively(false);
		}
		
		m_Zones[zone].SetActiveRecursively(true);
		
		guiTexture.texture = m_Backgrounds[zone];
	}
}
