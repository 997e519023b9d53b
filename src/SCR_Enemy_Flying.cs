/*
 * Moves a flying enemy straight at the player on its own horizontal plane and stops at
 * m_AttackRange. For example, 5 units away with range 2, speed 3 and a step of 0.02 s, it moves
 * 0.06.
 */
using UnityEngine;

public class SCR_Enemy_Flying : SCR_Enemy_Base
{
	public float m_FlySpeed = 3.0f;
	
	// Fly straight at the player, keeping our own height
	public override void PathFind()
	{
		Vector3 target = player.transform.position;
		target.y = transform.position.y;
		
		Vector3 direction = target - transform.position;
		if (direction.magnitude > m_AttackRange)
		{
			transform.position += direction.normalized * Mathf.Min(direction.magnitude - m_AttackRange, m_FlySpeed * Time.fixedDeltaTime);
		}
	}
}
