/*
 * Shows the end-of-level screen. Start picks a background index from the screen size, stretches
 * the GUITexture over the screen and calls Show. Show picks the win or loss art from the player's
 * health, updates the stored high score, and places the score texts and the two buttons. Update
 * then reads touch, mouse and joystick input to highlight one button and activate it. Both
 * background arrays need at least nine entries, because TexIndex runs from 0 to 8, and m_Buttons
 * needs at least two.
 */
using UnityEngine;

public class SCR_EndLevelSplash : MonoBehaviour {
	
	public Texture[]	m_WinBackground;
	public Texture[]	m_LossBackground;
	
	public GUIText m_Score;
	public GUIText m_HighScore;
	public GUIText m_ScoreDisplay;
	public GUIText m_HighScoreDisplay;
	
	public int TexIndex;
	
	int score;
	int Highscore;
	
	public SCR_Menu04_Button[] m_Buttons;
	bool		m_Highlighted;
	
	SCR_Menu04_Button	m_ClickedButton;
	
	int		m_Ctlr_Button;
	bool	m_CtlrBool;
	bool	m_Ctlr_A;
	
	// Use this for initialization
	void Start () {

        int width = Screen.width;
		int height	= Screen.height;
		// Screen widths are checked from narrowest to widest, and height only matters between 641
		// and 960 wide. For example, 960x640 gives 4, 960x720 gives 5 and 1280x720 gives 8.
		if(width <= 426)
			TexIndex = 0;
		else if(width <= 470)
			TexIndex = 1;
		else if(width <= 480)
			TexIndex = 2;
		else if(width <= 640)
			TexIndex = 3;
		else if(width <= 960)
		{
			if(height <= 640)
				TexIndex = 4;
			else 
				TexIndex = 5;
		}
		else if(width <= 1024)
			TexIndex = 6;
		else if(width <= 1136)
			TexIndex = 7;
		else
			TexIndex = 8;
		
		Debug.Log(TexIndex);

        guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		Show();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 1)
		{
			// This is cleared again before any button is tested, so only the loop below decides
			// the highlight.
			m_Highlighted = true;
			
			Touch t		= Input.GetTouch(0);	
			Vector2 pos = t.position;
			
			m_Highlighted = false;

			for(int i = 0; i < m_Buttons.Length; i++)
			{
				if(m_Buttons[i].m_ButtonRect.Contains(pos) && m_Buttons[i].gameObject.active == true)
				{
					m_ClickedButton = m_Buttons[i];
					m_Buttons[i].Highlight(true);
					m_Highlighted = true;
				}
				else
				{
					m_Buttons[i].Highlight(false);
				}
			}
		}	
		
		// While the mouse is held, the button under the cursor stays highlighted. Activation waits
		// for release through the else-if below, so releasing outside every button activates
		// nothing.
		if(Input.GetMouseButton(0))
		{
			m_Highlighted = false;
			Vector2 pos = Input.mousePosition;
			for(int i = 0; i < m_Buttons.Length; i++)
			{
				if(m_Buttons[i].m_ButtonRect.Contains(pos) && m_Buttons[i].gameObject.active == true)
				{
					m_ClickedButton = m_Buttons[i];
					m_Buttons[i].Highlight(true);
					m_Highlighted = true;
				}
				else
				{
					m_Buttons[i].Highlight(false);
				}
			}

		}
		else if(m_Highlighted == true)
		{
			m_Highlighted = false;
			m_ClickedButton.Activate();
		}

		// When a joystick is connected, the controller's choice replaces any touch or mouse
		// highlight on every frame.
		if(Input.GetJoystickNames().Length > 0)
		{
			for(int i = 0; i < m_Buttons.Length; i++)
			{
				m_Buttons[i].Highlight(false);
			}
			m_Buttons[m_Ctlr_Button].Highlight(true);
			m_ClickedButton = m_Buttons[m_Ctlr_Button];
			
			if(Input.GetAxis("Ctlr_A") == 1)
			{
				// m_Ctlr_A makes this edge-triggered: holding A activates once, and the axis must
				// read exactly 1.
				if(m_Ctlr_A == false)
				{
					m_ClickedButton.Activate();
					m_Ctlr_A = true;
				}
			}
			else
			{
				m_Ctlr_A = false;
			}
			
			// Casting to int truncates, so only a full deflection of ±1 moves the selection.
			// m_CtlrBool requires the stick to return to centre before the next step.
			if((int)Input.GetAxis("Ctlr_leftY") != 0)
			{
				if(m_CtlrBool == false)
				{
					m_Ctlr_Button -= (int)Input.GetAxis("Ctlr_leftY");
					m_CtlrBool = true;
				}
			}
			else
			{
				m_CtlrBool = false;
			}
			
			// The selection wraps around. With two buttons, -1 becomes 1 and 2 becomes 0.
			if(m_Ctlr_Button >= m_Buttons.Length)
			{
				m_Ctlr_Button = 0;
			}
			else if(m_Ctlr_Button < 0)
			{
				m_Ctlr_Button = m_Buttons.Length - 1;
			}
			
		}

	}
	
	public void Show()
	{
		Time.timeScale = 1;
		AudioListener.volume = 0;
		
		guiTexture.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		
		SCR_PlayerStats player = SCR_GameManager.Instance().GetPlayer();
		
		// Zero or negative health selects the loss art.
		if(player.m_CurrentHealth <= 0)
		{
			guiTexture.texture = m_LossBackground[TexIndex];
		}
		else
		{
			guiTexture.texture = m_WinBackground[TexIndex];
		}

		Highscore = PlayerPrefs.GetInt("HighScore", 0);
		score = SCR_EnemyManager.Instance().GetPlayer().GetScore();

		// For example, with a stored 120, a score of 150 saves and shows 150, while a score of 100
		// leaves 120.
		if(score > Highscore)
		{
			Highscore = score;
			PlayerPrefs.SetInt("HighScore", Highscore);
		}
		
		// A zero-size rect's center equals its x and y, so this is used only to carry a pixel
		// point into pixelOffset.
		Rect test = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, 0,0);
		
		if(player.m_CurrentHealth <= 0)
		{
			
			m_ScoreDisplay.text = "Your score is:";
			m_ScoreDisplay.pixelOffset = test.center;
			test.y = Screen.height * 0.45f;
			m_Score.pixelOffset = test.center;
			test.y = Screen.height * 0.35f;
			m_HighScoreDisplay.pixelOffset = test.center;
			test.y = Screen.height * 0.30f;
			m_HighScore.pixelOffset = test.center;
		}
		else
		{
			test.y = Screen.height * 0.43f;
			test.x = Screen.width * 0.4f;
			m_ScoreDisplay.text = "Your score is:";
			m_ScoreDisplay.pixelOffset = test.center;
			test.y = Screen.height * 0.38f;
			m_Score.pixelOffset = test.center;
			test.y = Screen.height * 0.32f;
			m_HighScoreDisplay.pixelOffset = test.center;
			test.y = Screen.height * 0.27f;
			m_HighScore.pixelOffset = test.center;
		}
		m_Score.text = score.ToString();
		
		m_HighScore.text = Highscore.ToString();
		
		// Button 1 sits flush with the right edge at y = 0. At 1280 wide it is 230.4 pixels wide,
		// starting at x = 1049.6.
		test.width = Screen.width * 0.18f;
		test.height = Screen.height * 0.1245f;
		test.x = Screen.width - test.width;
		test.y = 0;
		m_Buttons[1].SetRect(test);
		
		test.x = Screen.width * 0;
		test.y = Screen.height * 0;
		test.width = Screen.width * 0.32f;
		test.height = Screen.height * 0.1245f;
		m_Buttons[0].SetRect(test);
		
		// Clearing every highlight means no button starts out selected.
		for(int i =0; i < m_Buttons.Length; i++)
		{
			m_Buttons[i].Highlight(false);
		}
		
	}
}
