/*
 * Holds the scene's game state. Awake finds the HUD and player, moves the player to the
 * PlayerSpawn object and starts the music, and Start grants 25 coins and hides the pause menu.
 * Pause treats Time.timeScale as the state and toggles it, passing the change to the input, enemy
 * and audio managers, the player's control flag, the HUD and the pause menu. PauseGame and
 * UnPauseGame each go one way without toggling. Update toggles on Escape and on each new press of
 * the input manager's pause button.
 */
using UnityEngine;

public class SCR_GameManager : MonoBehaviour 
{
	private static SCR_GameManager s_Instance = null;
	private bool m_Initialized = false;
	/// <summary>
	/// Set while the pause button is held, so Pause runs once per press rather than every frame.
	/// </summary>
	private bool m_PauseHit;
	public GameObject m_LevelEndSplash;
	public GameObject m_PauseMenu;
	private SCR_PlayerStats m_Player;
	private bool puzzling;
	private SCR_PlayerControl m_PControl;
	private GameObject HUD;

	// Use this for initialization
	void Awake () 
	{
		Initialize ();

		// Store HUD
		HUD = GameObject.Find("GUI_Hud");

		// Initialize Vars
		puzzling = false;
		audio.Play();
		// Requires an object named Player with both components and one tagged PlayerSpawn, or
		// Awake throws.
		m_Player = GameObject.Find("Player").GetComponent<SCR_PlayerStats>();
		m_PControl = GameObject.Find("Player").GetComponent<SCR_PlayerControl>();

		// Place the player in a proper spawn location
		GameObject currentLevelSpawn = GameObject.FindGameObjectWithTag ("PlayerSpawn");
		m_Player.transform.position = currentLevelSpawn.transform.position;
		m_Player.transform.rotation = currentLevelSpawn.transform.rotation;
	}

	void Start()
	{
		// Give 25 coins for testing
		m_Player.ModifyMoney (25);
		m_PauseMenu.gameObject.SetActiveRecursively (false);
	}
	public void Pause()
	{
		// Any positive scale counts as running; resuming always sets the scale back to 1.
		if(Time.timeScale > 0)
		{
			// PlayerPrefs are saved only on the way into pause.
			PlayerPrefs.Save();
			Time.timeScale = 0;

			if(HUD)
			{
				HUD.SetActiveRecursively(false);
			}

			// Pause the game
			SCR_InputManager.Instance().Pause(true);
			SCR_EnemyManager.Instance().Pause(true);
			// Pause the music
			audio.Pause();
			m_PControl.m_Paused = true;
			SCR_AudioManager.Instance ().Pause ();
			m_PauseMenu.gameObject.SetActiveRecursively (true);
		}
		else
		{
			Time.timeScale = 1;
			if(HUD)
			{
				HUD.SetActiveRecursively(true);
			}

			puzzling = false;
			SCR_InputManager.Instance().Pause(false);
			SCR_EnemyManager.Instance().Pause(false);
			audio.Play();
			m_PControl.m_Paused = false;
			SCR_AudioManager.Instance().Unpause();
			m_PauseMenu.gameObject.SetActiveRecursively (false);
		}
		
		// Unload unused assets
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Unlike Pause, it neither checks the current scale nor saves PlayerPrefs.
	/// </summary>
	public void PauseGame()
	{
		Time.timeScale = 0;
		if(HUD)
		{
			HUD.SetActiveRecursively(false);
		}
		SCR_InputManager.Instance().Pause(true);
		SCR_EnemyManager.Instance().Pause(true);
		// Pause the music
		audio.Pause();
		m_PControl.m_Paused = true;
		SCR_AudioManager.Instance ().Pause ();
		m_PauseMenu.gameObject.SetActiveRecursively (true);
	}
	
	public void UnPauseGame()
	{
		Time.timeScale = 1;
		if(HUD)
		{
			HUD.SetActiveRecursively(true);
		}
		puzzling = false;
		SCR_InputManager.Instance().Pause(false);
		SCR_EnemyManager.Instance().Pause(false);
		audio.Play();
		m_PControl.m_Paused = false;
		SCR_AudioManager.Instance().Unpause();
		m_PauseMenu.gameObject.SetActiveRecursively (false);
	}

	public void Initialize()
	{
		if(!m_Initialized)
		{
			s_Instance = this;
			m_Initialized = true;
		}
	}

	void Update()
	{
		// Pause
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Pause();
		}
		
		if(SCR_InputManager.Instance().GetPause())
		{
			if(!m_PauseHit)
			{
				m_PauseHit = true;
				Pause();
			}
		}
		else
		{
			m_PauseHit = false;
		}
	}

	public static SCR_GameManager Instance()
	{
		// Create the game manager
		if(s_Instance == null)
		{
			bool create = false;
			GameObject manager = GameObject.Find("MAN_GameManager");
			if(manager == null) 
			{
				create = true;
			}
			else
			{
				s_Instance = manager.GetComponent<SCR_GameManager>(); 
				if(s_Instance == null)
				{
					create = true;
				}
			}
			
			if(create)
			{
				s_Instance = new GameObject("MAN_GameManager").AddComponent<SCR_GameManager>();
				s_Instance.Initialize();
			}
		}
		
		return s_Instance;
	}

	public void ActivatePuzzle(GameObject puzzle)
	{
		puzzling = true;
		PauseGame ();
		// The puzzle is enabled after the game is paused, before StartPuzzle runs on its
		// SCR_Puzzle_Base.
		puzzle.SetActiveRecursively (true);
		puzzle.GetComponent<SCR_Puzzle_Base>().StartPuzzle();
	}
	public void EndLevel(bool Show)
	{
		// Player control is removed in both branches.
		m_PControl.m_CanControl = false;
		if(!Show)
		{
			// Stores -1 under currentlevel before the loading scene is loaded.
			PlayerPrefs.SetInt("currentlevel", -1);
			Application.LoadLevel("LoadingScene");
		}
		else
		{
			// Show the win screen and pause the audio
			m_LevelEndSplash.SetActiveRecursively (true);
			// Enemies are destroyed and audio paused, while the time scale is left unchanged.
			SCR_EnemyManager.Instance().EndLevel ();
			SCR_AudioManager.Instance().Pause();
		}
	}

	public SCR_PlayerStats GetPlayer()
	{
		return m_Player;
	}
}
