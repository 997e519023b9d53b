/*
 * Positions the stats page's exit button and its four stat text displays, with every value scaled
 * from the screen size.
 */
using UnityEngine;

public class SCR_Menu04_Page_Stats : SCR_Menu04_Page
{
    public GUIText[] m_StatDisplays;

    // Use this for initialization
    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
    }

    public override void SetupPage()
    {
        base.SetupPage();

        Rect rect = new Rect(0, 0, 0, 0);

        //Exit button
        rect.x = Screen.width * 0.765f;
        rect.y = Screen.height * 0.895f;
        rect.width = Screen.width * 0.19f;
        rect.height = Screen.height * 0.0645f;
        m_Buttons[0].SetRect(rect);

        // Only x and y change here, so width and height keep the exit button's values and each
        // display's offset is the centre of that rect.
        rect.x = Screen.width * 0.25f;
        rect.y = Screen.height * 0.05f;

        // On a 1000 by 800 screen this centre is (250 + 95, 40 + 25.8) = (345, 65.8).
        m_StatDisplays[0].pixelOffset = rect.center;

        rect.y = Screen.height * 0.14f;
        m_StatDisplays[1].pixelOffset = rect.center;

        rect.y = Screen.height * 0.24f;
        m_StatDisplays[2].pixelOffset = rect.center;

        rect.y = Screen.height * 0.34f;
        m_StatDisplays[3].pixelOffset = rect.center;

    }
}
