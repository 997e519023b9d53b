/*
 * Runs a three-slot code-guessing puzzle with digits 1 to 6. OnGUI draws six digit buttons that
 * fill Values slot by slot. After the third entry, CheckValues grades each slot: 2 for exact, 1
 * for a digit used elsewhere in the answer, 0 for absent. All exact sets win and calls
 * ClosePuzzle. Otherwise a Try Again button spends an attempt and keeps the grades, so exact slots
 * are skipped on the next pass. StartPuzzle draws three distinct random digits and resets the
 * state. EndPuzzle hides the background and blocks input.
 */
using UnityEngine;

public class SCR_Puzzle_Numpad : SCR_Puzzle_Base
{
	public GUISkin	m_CustomSkin;
	float	m_HalfHeight;
	float	m_HalfWidth;
	
	/// <summary>
	/// Values holds the entered digit for each slot, with 0 meaning not yet entered.
	/// </summary>
	int[]	Values;
	int[]	AnswerValues;
	
	//0 = not found
	//1 = found, wrong index
	//2 = found, right index
	int[]	CorrectOnes;
	
	bool CanInput;
		
	/// <summary>
	/// This is the next slot to fill. Reaching 3 triggers grading.
	/// </summary>
	int m_CurrentInputIndex;
	int m_AttemptsLeft;
	
	//audio
	public AudioClip	m_ButtonPress;
	public AudioClip	m_FailSound;
	public AudioClip	m_Ambient;
	

	GameObject m_BG;
	
	// Use this for initialization
	void Start () {

		m_BG = transform.GetChild(0).gameObject;
		m_BG.active = false;
			
		
		m_HalfWidth = Screen.width * 0.5f;
		m_HalfHeight = Screen.height * 0.5f;
		
		Values = new int[3];
		Values[0] = 0;
		Values[1] = 0;
		Values[2] = 0;

		AnswerValues = new int[3];
		// These fixed answers only apply until StartPuzzle replaces them with random ones.
		AnswerValues[0] = 5;
		AnswerValues[1] = 2;
		AnswerValues[2] = 3;
		
		CorrectOnes = new int[3];
		CorrectOnes[0] = 0;
		CorrectOnes[1] = 0;
		CorrectOnes[2] = 0;
		
		m_CurrentInputIndex = 0;

		CanInput = true;
		
		win = false;
		
		m_AttemptsLeft = 3;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Immediate-mode GUI: layout and button clicks are both handled inside this call, which can
	/// run several times per frame.
	/// </summary>
	void OnGUI () 
	{
		GUI.skin = m_CustomSkin;
		
		float number_width	= 100;
		float half_width	= 50;
		float half_height	= 50;

		// Layout uses three 100-pixel columns. On an 800x600 screen the columns start at x = 250,
		// 350 and 450. The keypad rows sit at y = 250 and 350, the result row at 150 and the
		// indicator at 50.
		Rect numrect = new Rect(m_HalfWidth - (half_width + number_width), m_HalfHeight - half_height, number_width, number_width);
		if(CanInput == true)
		{
			//the grey indicator
		//	--- the indicator should be up out of the way
		
		switch(m_CurrentInputIndex)
		{
			
		case 0:numrect.x = m_HalfWidth - (half_width + number_width);	break;
		case 1:numrect.x = m_HalfWidth - half_width;	break;
		case 2:numrect.x = m_HalfWidth + half_width;	break;
		}
		numrect.y = m_HalfHeight - (half_height + number_width * 2);

		GUI.Label(numrect,"","Indicator");
		
		//skip digits that are already correct
		if(CorrectOnes[m_CurrentInputIndex] == 2)
		{
			m_CurrentInputIndex ++;
			if(m_CurrentInputIndex == 3)
			{
				CheckValues();
			}

		}
			#region buttons
			numrect.x = m_HalfWidth - (half_width + number_width);
			numrect.y = m_HalfHeight - (half_height);
			
			// Every digit button follows the same steps: store the digit, advance the slot, and
			// grade once three are filled.
			if (GUI.Button(numrect, "1"))
			{
				audio.PlayOneShot(m_ButtonPress);
				Debug.Log("1");
				Values[m_CurrentInputIndex] = 1;
				
				m_CurrentInputIndex ++;
				if(m_CurrentInputIndex == 3)
				{
					CheckValues();
				}
			}
			
			numrect.x = m_HalfWidth - half_width;
			if (GUI.Button(numrect, "2")){
				audio.PlayOneShot(m_ButtonPress);
				Debug.Log("2");
				Values[m_CurrentInputIndex] = 2;
				
				m_CurrentInputIndex ++;
				if(m_CurrentInputIndex == 3)
				{
					CheckValues();
				}
			}		
			
			numrect.x = m_HalfWidth + half_width;	
			if (GUI.Button(numrect, "3")){
				audio.PlayOneShot(m_ButtonPress);
				Debug.Log("3");
				Values[m_CurrentInputIndex] = 3;
				
				m_CurrentInputIndex ++;
				if(m_CurrentInputIndex == 3)
				{
					CheckValues();
				}
			}
			
			
			numrect.x = m_HalfWidth - (half_width + number_width);
			numrect.y = m_HalfHeight + half_height;
			if (GUI.Button(numrect, "4")){
				audio.PlayOneShot(m_ButtonPress);
				Debug.Log("4");
				Values[m_CurrentInputIndex] = 4;
				
				m_CurrentInputIndex ++;
				if(m_CurrentInputIndex == 3)
				{
					CheckValues();
				}
			}
			
			numrect.x = m_HalfWidth - half_width;
			if (GUI.Button(numrect, "5")){
				audio.PlayOneShot(m_ButtonPress);
				Debug.Log("5");
				Values[m_CurrentInputIndex] = 5;
				
				m_CurrentInputIndex ++;
				if(m_CurrentInputIndex == 3)
				{
					CheckValues();
				}
			}		
			
			numrect.x = m_HalfWidth + half_width;
			if (GUI.Button(numrect, "6"))
			{
				audio.PlayOneShot(m_ButtonPress);
				Debug.Log("6");
				Values[m_CurrentInputIndex] = 6;
				
				m_CurrentInputIndex++;
				if(m_CurrentInputIndex == 3)
				{
					CheckValues();
				}
			}
			#endregion
		} //END OF IF STATEMENT for checking if they can press a button
		//if they can't, but they DID lose
		else if(win == false)	
		{ 
			numrect.width = number_width * 3;
			// numrect still has its first-column position here and is widened to span all three
			// columns. Attempts start at 3, so the fourth Try Again takes the count below zero and
			// ends the puzzle.
			if (GUI.Button(numrect, "TryAgain")){
				CanInput = true;
				m_CurrentInputIndex = 0;
				
				--m_AttemptsLeft;
				if(m_AttemptsLeft < 0)
				{
					EndPuzzle();
				}
			}
		}


		//render the results no matter what
		//start by setting the Y position so that all 3 numbers get rendered on the same Y plane
		
		
		numrect.width = number_width;
		// The result row is drawn in every state. The skin's "Correct" and "WrongPos" styles
		// colour the exact and misplaced digits.
		numrect.y = m_HalfHeight - (number_width + half_height);
		//render something where it will either be grey, green or purple
		//but it will always be a number
 
		numrect.x = m_HalfWidth - (half_width + number_width);
		if(CorrectOnes[0] == 2)
			GUI.Label(numrect,Values[0].ToString(),"Correct");
		else if(CorrectOnes[0] == 1)
			GUI.Label(numrect,Values[0].ToString(),"WrongPos");
		else
			GUI.Label(numrect,Values[0].ToString());
	
		
		numrect.x = m_HalfWidth - half_width;
		if(CorrectOnes[1] == 2)
			GUI.Label(numrect,Values[1].ToString(),"Correct");
		else if(CorrectOnes[1] == 1)
			GUI.Label(numrect,Values[1].ToString(),"WrongPos");
		else
			GUI.Label(numrect,Values[1].ToString());
		
		numrect.x = m_HalfWidth + half_width;
		if(CorrectOnes[2] == 2)
			GUI.Label(numrect,Values[2].ToString(),"Correct");
		else if(CorrectOnes[2] == 1)
			GUI.Label(numrect,Values[2].ToString(),"WrongPos");
		else
			GUI.Label(numrect,Values[2].ToString());
		
		
		
	} //END OF ONGUI
	
	/// <summary>
	/// SetAnswers does not range-check its values, and a later StartPuzzle call overwrites them.
	/// </summary>
	public void SetAnswers(int a, int b, int c)
	{
		AnswerValues[0] = a;
		AnswerValues[1] = b;
		AnswerValues[2] = c;
	}
	
	/// <summary>
	/// Example: answer 5,2,3 and guess 2,2,6 grade as 1,2,0. Each guessed digit is checked against
	/// every answer slot, so a repeated guess digit can be marked 1 more than once.
	/// </summary>
	void CheckValues()
	{
		CanInput = false;
		for(int i = 0; i < 3; i++)
		{
			CorrectOnes[i] = 0;
			if(Values[i] == AnswerValues[i])
			{
				CorrectOnes[i] = 2;
			}
			else
			{
				for(int j = 0; j < 3; j++)
				{
					if(Values[i] == AnswerValues[j])
					{
						CorrectOnes[i] = 1;
					}
				}
			}
		}
		
		if(CorrectOnes[0] == 2 && CorrectOnes[1] == 2 && CorrectOnes[2] == 2)
		{
			Debug.Log("WIN");
			win = true;
			ClosePuzzle();
		}
		else
		{
			audio.PlayOneShot(m_FailSound);
		}
			
	}
	
	public override void StartPuzzle()
	{
		base.StartPuzzle();
		
		// The background is fetched here as well, in case StartPuzzle runs before Start has set
		// it.
		if(m_BG == null)
			m_BG = transform.GetChild(0).gameObject;
		
		m_BG.active = true;
			
		Values = new int[3];
		Values[0] = 0;
		Values[1] = 0;
		Values[2] = 0;
		
		AnswerValues = new int[3];
		// Random.Range with integers excludes the maximum, so each digit falls in 1 to 6. The
		// loops below redraw until all three digits differ.
		AnswerValues[0] = Random.Range(1, 7);
		AnswerValues[1] = Random.Range(1, 7);
		AnswerValues[2] = Random.Range(1, 7);
		
		while(AnswerValues[1] == AnswerValues[0])
			AnswerValues[1] = Random.Range(1, 7);
			
		while(AnswerValues[2] == AnswerValues[1] || AnswerValues[2] == AnswerValues[0])
			AnswerValues[2] = Random.Range(1, 7);
			
		CorrectOnes = new int[3]{0,0,0};
			
		m_CurrentInputIndex = 0;
		
		CanInput = true;
		m_AttemptsLeft = 3;
	}
	
	public override void EndPuzzle()
	{
		// The base class is called first. win is left unchanged here.
		base.EndPuzzle();
		
		CanInput = false;
		m_BG.active = false;
	}
} //END OF PUZZLE CLASS 
