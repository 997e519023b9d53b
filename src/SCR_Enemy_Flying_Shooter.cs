/*
 * A flying enemy that also fires a hitscan shot at the player when its attack timer is about to
 * run out. Attack casts a ray toward the player and deals damage only if the first collider hit
 * within 100 units is tagged Player, so anything in between blocks the shot.
 */
using UnityEngine;

public class SCR_Enemy_Flying_Shooter : SCR_Enemy_Flying {

	// Use this for initialization
	public override void Awake () {
		base.Awake ();
	}

	public override void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		// Fires when the remaining time is no more than this frame's step, before the base update
		// runs.
		if(m_AttackTimer <= Time.deltaTime)
		{
			Attack();
		}
		base.Update ();
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
	}

	public override void PathFind()
	{
		base.PathFind();
	}

	void Attack()
	{
		GameObject target = player.gameObject;
		Vector3 direction = target.transform.position - transform.position;
		Ray distanceRay = new Ray(transform.position, direction);
		RaycastHit hit;

		if(Physics.Raycast(distanceRay, out hit, 100))
		{
			GameObject hitObject = hit.collider.gameObject;
			if(hitObject && hitObject.tag == "Player")
			{
				// Damage is passed as a negative health change.
				player.ModifyHealth(-m_DamageAmount);
			}
		}
	}
}
