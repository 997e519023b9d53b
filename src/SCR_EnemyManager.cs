/*
 * Tracks registered enemies for pausing and level teardown. Enemies join through Add, which also
 * returns the player's stats, and leave through Remove. Pause passes its flag to each registered
 * enemy, and EndLevel destroys every enemy object and empties the list. The list is created on the
 * first Add, so the methods that read it check for null.
 */
using UnityEngine;
using System.Collections;

public class SCR_EnemyManager : MonoBehaviour 
{
	private static SCR_EnemyManager s_Instance = null;
	private bool m_Initialized;
	
	private ArrayList m_Enemies;
	private SCR_PlayerStats m_PlayerStats;

	// Maximum number of enemies allowed in scene at once
	public int m_MaxEnemies;

	public SCR_PlayerStats GetPlayer()
	{
		return m_PlayerStats;
	}

	public void Remove(SCR_Enemy_Base item)
	{
		m_Enemies.Remove(item);
	}

	public SCR_PlayerStats Add(SCR_Enemy_Base item)
	{
		// The player is looked up here as well, so Add still returns stats if it runs before this
		// manager's Awake.
		if(m_PlayerStats == null)
		{
			// Needs an object tagged Player that carries SCR_PlayerStats.
			m_PlayerStats = GameObject.FindGameObjectWithTag("Player").GetComponent<SCR_PlayerStats>();
		}
		if(m_Enemies == null)
		{
			m_Enemies = new ArrayList();
		}
		m_Enemies.Add(item);

		return m_PlayerStats;
	}

	public void Pause(bool shouldPause)
	{
		if(m_Enemies != null)
		{
			foreach(SCR_Enemy_Base enemy in m_Enemies)
			{
				enemy.Pause(shouldPause);
			}
		}
	}

	public void EndLevel()
	{
		// Takes from the front until the list is empty; three enemies mean three passes.
		while(m_Enemies != null && m_Enemies.Count > 0)
		{
			Destroy(((SCR_Enemy_Base)m_Enemies[0]).gameObject);
			m_Enemies.RemoveAt(0);
		}
	}

	// Use this for initialization
	void Awake () 
	{
		Initialize();
		m_PlayerStats = GameObject.FindGameObjectWithTag("Player").GetComponent<SCR_PlayerStats>();
	}

	public void Initialize()
	{
		if(!m_Initialized)
		{
			s_Instance = this;
			m_Initialized = true;
		}
	}

	public int GetEnemyCount()
	{
		// Zero before any enemy has registered.
		if(m_Enemies == null)
		{
			return 0;
		}

		return m_Enemies.Count;
	}

	public static SCR_EnemyManager Instance()
	{
		if(s_Instance == null)
		{
			bool create = false;
			GameObject manager = GameObject.Find("MAN_EnemyManager");
			if(manager == null) 
			{
				create = true;
			}
			else
			{
				s_Instance = manager.GetComponent<SCR_EnemyManager>(); 
				if(s_Instance == null)
				{
					create = true;
				}
			}

			if(create)
			{
				s_Instance = new GameObject("MAN_EnemyManager").AddComponent<SCR_EnemyManager>();
				s_Instance.Initialize();
			}
		}
		
		return s_Instance;
	}
}
