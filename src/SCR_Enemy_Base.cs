/*
 * Runs one enemy. On waking it registers with SCR_EnemyManager, which returns the player to
 * attack, and picks up the ChaseTransform on the same object. Every m_AttackDelay seconds it hurts
 * the player if they are within m_AttackRange. Each physics step it steers towards the player.
 * Pause stops both loops and the chaser's movement, and Damage scores and destroys the enemy once
 * health reaches zero.
 */
using UnityEngine;

public class SCR_Enemy_Base : MonoBehaviour
{
	public int m_Health = 100;
	public int m_ScoreValue = 10;
	public int m_DamageAmount = 5;
	public float m_AttackDelay = 1.0f;
	public float m_AttackRange = 2.0f;
	public float m_AttackTimer;
	
	public bool m_IsInDoor;
	public float m_DoorDot;
	
	public SCR_PlayerStats player;
	
	protected bool m_Paused;
	protected ChaseTransform m_Chaser;
	
	public virtual void Awake()
	{
		player = SCR_EnemyManager.Instance().Add(this);
		m_Chaser = GetComponent<ChaseTransform>();
	}
	
	public virtual void Start()
	{
		m_AttackTimer = m_AttackDelay;
	}
	
	public virtual void Update()
	{
		if (m_Paused)
		{
			return;
		}
		
		m_AttackTimer -= Time.deltaTime;
		if (m_AttackTimer <= 0)
		{
			m_AttackTimer = m_AttackDelay;
			
			// Hit the player within reach
			if (Vector3.Distance(player.transform.position, transform.position) <= m_AttackRange)
			{
				player.ModifyHealth(-m_DamageAmount);
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
		if (!m_Paused)
		{
			PathFind();
		}
	}
	
	// Chase the player along the node graph
	public virtual void PathFind()
	{
		if (m_Chaser)
		{
			m_Chaser.target = player.transform;
		}
	}
	
	public void Pause(bool shouldPause)
	{
		m_Paused = shouldPause;
		if (m_Chaser)
		{
			m_Chaser.m_CanMove = !shouldPause;
		}
	}
	
	public void Damage(int amount, eAmmoTypes ammoType)
	{
		// Stops a second kill from scoring again, because Destroy only takes effect at the end of
		// the frame.
		if (m_Health <= 0)
		{
			return;
		}
		
		m_Health -= amount;
		if (m_Health <= 0)
		{
			SCR_EnemyManager.Instance().Remove(this);
			player.KilledEnemy();
			player.ModifyScore(m_ScoreValue * player.GetMultiplier());
			Destroy(gameObject);
		}
	}
}
