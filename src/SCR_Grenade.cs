using UnityEngine;

/// <summary>
/// Grenade that counts down a fuse and then damages, pushes and destroys within a sphere.
/// </summary>
public class SCR_Grenade : MonoBehaviour {
	
	#region member variables
	public float				m_FuseLength;	// How long until grenade detonates after being thrown
	private float				m_FuseTimer;
	
	public float				m_ExplosionRange;	// Range for explosion to blow
	
	public float 				m_ExplosionDamage;	// How much potential damage from explosion
	
	public ParticleSystem   m_Particles;
	public float			m_ExplosionForce;
	public AudioClip[]      m_Explosions;
	#endregion member variables
	
	// Use this for initialization
	#region MonoBehavior
	void Start () {
		// The fuse starts when the object starts, not when Throw is called.
		m_FuseTimer = m_FuseLength;
	}
	
	// Update is called once per frame
	void Update () {
		m_FuseTimer -= Time.deltaTime;
		if (m_FuseTimer <= 0)
		{
			Detonate();		
		}
		
	}
	#endregion MonoBehavior
	
	#region member functions
	public virtual void Detonate()
	{
		// Find all colliders in radius of our position
		Collider[] hit = Physics.OverlapSphere(transform.position, m_ExplosionRange);
		
		// For each hit, damage the enemy, based on distance from epicenter
		for (int i = 0; i < hit.Length; i ++)
		{
			SCR_Enemy_Base e = hit[i].GetComponent<SCR_Enemy_Base>();
			if (e != null)
			{
				float d = Vector3.Distance(transform.position,e.transform.position);
				// Damage falls off as 1/(d/range + 1)^2: 1 at the centre, 0.25 at the edge. With
				// 100 damage at half range this gives 1/2.25, so 44.
				float damMod = 1/ Mathf.Pow((d/m_ExplosionRange) + 1, 2);
				e.Damage((int)(m_ExplosionDamage * damMod), eAmmoTypes.eAT_Normal);
			}
			
			SCR_PlayerStats play = hit[i].GetComponent<SCR_PlayerStats>();
			if(play)
			{
				float d = Vector3.Distance(transform.position, play.transform.position);
				float damMod = 1 / Mathf.Pow((d/m_ExplosionRange) + 1, 2);
				// The player takes half the damage an enemy at the same distance would.
				play.ModifyHealth(-(int)(m_ExplosionDamage * 0.5f * damMod));
			}
			
			Rigidbody body = hit[i].GetComponent<Rigidbody>();
			if (body)
			{
				body.AddExplosionForce(m_ExplosionForce, transform.position, m_ExplosionRange, 2);
			}
		}
		
		if (m_Particles)
		{
			Instantiate(m_Particles, transform.position, transform.rotation);
		}
		
		// m_Explosions must hold at least one clip.
		int randExplosion = Random.Range(0, m_Explosions.Length);
		AudioSource.PlayClipAtPoint(m_Explosions[randExplosion], transform.position);
		
		Destroy(gameObject);
	}
	
	public virtual void Throw(Vector3 dir)
	{
		rigidbody.AddForce(dir);
	}
	#endregion member functions
}
