using UnityEngine;

/// <summary>
/// 
/// This class handles changing and setting the
/// GUI Offsets of rewards page buttons
/// 
/// </summary>
public class SCR_Menu04_Page_Rewards : SCR_Menu04_Page
{
    public override void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    public override void Start ()
    {
        base.Start();
    }
	
	// Update is called once per frame
	public override void Update ()
    {
        base.Update();
	}

    public override void SetupPage()
    {
        base.SetupPage();

        Rect rect = new Rect(0, 0, 0, 0);

        //Exit button
        rect.width = Screen.width * 0.18f;
        rect.height = Screen.height * 0.1245f;
        // Right-aligned: on a 1000 px wide screen the width is 180 and x is 820.
        rect.x = Screen.width - rect.width;
        rect.y = 0;
        m_Buttons[0].SetRect(rect);

        //No, 'This menu option isnt available' message
        rect.x = Screen.width * 0.00f;
        rect.y = Screen.height * 0.00f;
        rect.width = Screen.width * 0.32f;
        rect.height = Screen.height * 0.1245f;
        m_Buttons[1].SetRect(rect);
    }
}
