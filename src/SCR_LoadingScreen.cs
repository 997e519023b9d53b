/*
 * Chooses a loading image by screen size, builds a scene name from the saved "currentlevel"
 * preference, then loads that scene. A resolution index from 0 to 8 selects from the splash,
 * mobile or PC texture arrays, so each needs nine entries. When no object named MAN_AdManager
 * exists, the manager prefab is created and kept across loads, then the main menu loads after five
 * seconds; later runs find it and load at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class SCR_LoadingScreen : MonoBehaviour {

	///VARIABLES
	private string levelToLoad;
	
	private float     frameWidth    = 112f;
	private float     frameHeight   = 304f;
	public  Texture   m_Sheet;
	public  Rect      m_AniRect;
	private Rect      m_FrameCoord;
	private int       curXFrame;
	private int       curYFrame;
	private float     frameTimer;
	public Texture[] m_MobileLoadingTextures;
	public Texture[] m_PCLoadingTextures;
	public Texture[] m_LoadingTextures;
	public Texture[] m_Splashes;



	IEnumerator Start()
	{
        AudioListener.volume = 1;
		int width = Screen.width;
		int height = Screen.height;

		int TexIndex;
		// Width is checked first and height only for widths from 641 to 960, so 800x600 reaches
		// the 960 branch and, with height 640 or less, gives 4.
		if(width <= 426)
		{
			TexIndex = 0;
		}
		else if(width <= 470)
		{
			TexIndex = 1;
		}
		else if(width <= 480)
		{
			TexIndex = 2;
		}
		else if(width <= 640)
		{
			TexIndex = 3;
		}
		else if(width <= 960)
		{
			if(height <= 640)
			{
				TexIndex = 4;
			}
			else
			{
				TexIndex = 5;
			}
		}
		else if(width <= 1024)
		{
			TexIndex = 6;
		}
		else if(width <= 1136)
		{
			TexIndex = 7;
		}
		else
		{
			TexIndex = 8;
		}
		Debug.Log(TexIndex);
        Time.timeScale = 1;
        int level = PlayerPrefs.GetInt("currentlevel", -1);
		GameObject AdMan = GameObject.Find("MAN_AdManager");
		if(AdMan == null)
		{
			guiTexture.texture = m_Splashes[TexIndex];
		}
		else if(level == -1)
		{
			guiTexture.texture = m_LoadingTextures[0];
		}
		else
		{	
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				guiTexture.texture = m_MobileLoadingTextures[TexIndex];
			}
			else
			{
				guiTexture.texture = m_PCLoadingTextures[TexIndex];
			}
		}
		///SETTING VALUES
		if(level == -1)
		{
			levelToLoad = "MainMenu";
		}
		else if(level < 10)
		{
			// Pads to three digits: 7 gives Level007 and 42 gives Level042, while 3 gets its own
			// scene name.
			levelToLoad = "Level00" + level;
			if(level == 3)
			{
				levelToLoad = "Level003_new";
			}
		}
		else if(level < 100)
		{
			levelToLoad = "Level0" + level;
		}
		else
		{
			levelToLoad = "Level" + level;
		}


		// Caching the modifier to make the code look tidier
		float modX = Screen.width / 1024f;
		float modY = Screen.height / 768f;
		
		// Setting up the starting frame
		curXFrame = 0; 
		curYFrame = 0;
		
		// Using the modifier to set up the GUI rect (So that it looks appropriate on all resolutions)
		m_AniRect.x     = Screen.width * 0.867f - frameWidth * modX * 0.44f;
		m_AniRect.y     = Screen.height - Screen.height*0.3f;
		m_AniRect.width = frameWidth * modX;
		m_AniRect.height= frameHeight * modY*0.76f;
		
		// Calculating the UV coordinates
		frameWidth  =  frameWidth / 2048f;
		frameHeight =  frameHeight / 2048f;
		m_FrameCoord.x = 0f;
		m_FrameCoord.y = 1f - frameHeight;
		m_FrameCoord.width  = frameWidth;
		m_FrameCoord.height = frameHeight;
		if(AdMan == null)
		{
			AdMan = (GameObject)Instantiate(Resources.Load("Prefabs/Managers/MAN_AdManager"));
			AdMan.name = "MAN_AdManager";
			DontDestroyOnLoad(AdMan);
			// The first run always goes to the main menu, whatever level was saved.
			levelToLoad = "MainMenu";
			yield return new WaitForSeconds(5);
			Application.LoadLevel(levelToLoad);
		}
		else
		{
			Application.LoadLevel(levelToLoad);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

}
