/*
 * Keeps the scene's audio going. Awake claims the shared instance and collects the AudioSources on
 * its own object, Start plays them all, and Update plays a random ambient clip each time the delay
 * elapses. Pause stops the listener, those sources and the trigger sources, and records which
 * triggers were playing so that Unpause restarts only those. Instance() returns the shared
 * manager, first looking for an object named MAN_AudioManager and creating one if none is found.
 */
using UnityEngine;

public class SCR_AudioManager : MonoBehaviour 
{
	private static SCR_AudioManager s_Instance = null;
	private bool m_Initialized = false;
	private AudioClip[] m_BGMs;
	public AudioClip[] m_AmbientSounds;
	public float m_AmbientDelay;
	private float m_AmbientTimer;
	public AudioSource[] Triggers;
	/// <summary>
	/// Filled by Pause with one flag per entry of Triggers; Unpause reads it to choose which
	/// triggers to restart.
	/// </summary>
	private bool[] m_TriggersPlaying;
	private AudioSource[] sources;

	// Use this for initialization
	void Awake () 
	{
		Initialize ();
		// Only sources on this same GameObject are gathered, and Start, Pause and Unpause all loop
		// over this array.
		sources = GetComponents<AudioSource> ();
		m_AmbientTimer = 0.0f;
	}

	void Start()
	{
		for(int i = 0; i < sources.Length; ++i)
		{
			sources[i].Play();
		}
	}

	void Update()
	{
		m_AmbientTimer += Time.deltaTime;

		// With a delay of 5, a clip plays on the first frame where the total reaches 5 seconds;
		// the timer then restarts from zero, dropping any overshoot.
		if(m_AmbientTimer >= m_AmbientDelay && m_AmbientSounds != null && m_AmbientSounds.Length > 0)
		{
			// Reset timer
			m_AmbientTimer = 0.0f;

			// Choose random ambient sound
			int index = Random.Range(0, m_AmbientSounds.Length);
			// Random.Range with ints excludes the upper bound, so three clips give index 0, 1 or
			// 2; PlayOneShot overlaps whatever the component's source is already playing.
			audio.PlayOneShot(m_AmbientSounds[index]);
		}
	}

	public void Pause()
	{
		AudioListener.pause = true;
		for(int i = 0; i < sources.Length; ++i)
		{
			sources[i].Pause();
		}

		if(Triggers != null)
		{
			// Rebuilt on every Pause and sized to the current Triggers array.
			m_TriggersPlaying = new bool[Triggers.Length];
			for(int i = 0; i < Triggers.Length; ++i)
			{
				m_TriggersPlaying[i] = Triggers[i].isPlaying;
				Triggers[i].Pause();
			}
		}
	}

	public void Unpause()
	{
		AudioListener.pause = false;
		for(int i = 0; i < sources.Length; ++i)
		{
			sources[i].Play();
		}
		// Stays null until Pause has run with Triggers set, so an earlier Unpause only replays the
		// manager's own sources.
		if(m_TriggersPlaying != null)
		{
			for(int i = 0; i < m_TriggersPlaying.Length; ++i)
			{
				if(m_TriggersPlaying[i])
				{
					Triggers[i].Play();
				}
			}
		}
	}

	public void Initialize()
	{
		// Only the first call on a component assigns the shared instance; repeat calls do nothing.
		if(!m_Initialized)
		{
			s_Instance = this;
			m_Initialized = true;
		}
	}
	
	public static SCR_AudioManager Instance()
	{
		// Create the audio manager
		if(s_Instance == null)
		{
			bool create = false;
			GameObject manager = GameObject.Find("MAN_AudioManager");
			if(manager == null) 
			{
				create = true;
			}
			else
			{
				s_Instance = manager.GetComponent<SCR_AudioManager>(); 
				if(s_Instance == null)
				{
					create = true;
				}
			}
			
			if(create)
			{
				s_Instance = new GameObject("MAN_AudioManager").AddComponent<SCR_AudioManager>();
				s_Instance.Initialize();
			}
		}
		
		return s_Instance;
	}
}
