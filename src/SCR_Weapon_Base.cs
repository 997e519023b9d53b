/*
 * Handles one hitscan weapon's firing, ammo and reloading. Awake looks up damage, rate of fire and
 * clip size in SCR_WeaponStats by m_WeaponName and fills the clip. Fire casts a ray along the
 * weapon's forward axis and damages an SCR_Enemy_Base it hits, or places a decal on anything else.
 * Once the clip is empty it starts a reload, and Update runs the reload timer and calls Reload
 * when it expires.
 */
using UnityEngine;

public class SCR_Weapon_Base : MonoBehaviour
{
	public Vector3 m_WeaponOffset;
	public Texture m_Silhouette;
	public string m_WeaponName;
	public float m_ReloadTime = 1.0f;
	
	public int m_AmmoInClip;
	public int m_AmmoInBag;
	
	protected float m_Damage;
	protected float m_RateOfFire;
	protected int m_ClipSize;
	protected float m_FireTimer;
	protected float m_ReloadTimer;
	protected bool m_Reloading;
	protected eAmmoTypes m_AmmoType;
	
	protected virtual void Awake()
	{
		// Numbers from the weapon's stats
		WeaponInfo info = SCR_WeaponStats.GetWeaponInfo(m_WeaponName);
		m_Damage = info.Damage;
		m_RateOfFire = info.RateOfFire;
		m_ClipSize = (int)info.BulletCap;
		m_AmmoInClip = m_ClipSize;
	}
	
	protected virtual void Start()
	{
	}
	
	protected virtual void Update()
	{
		m_FireTimer -= Time.deltaTime;
		
		if (m_Reloading)
		{
			m_ReloadTimer -= Time.deltaTime;
			if (m_ReloadTimer <= 0)
			{
				m_Reloading = false;
				Reload();
			}
		}
	}
	
	public virtual void Fire()
	{
		if (m_AmmoInClip > 0 && !m_Reloading && m_FireTimer <= 0)
		{
			// For example, a rate of fire of 4 allows one shot every 0.25 s.
			m_FireTimer = 1.0f / m_RateOfFire;
			m_AmmoInClip--;
			
			RaycastHit hit;
			if (Physics.Raycast(transform.position, transform.forward, out hit))
			{
				SCR_Enemy_Base enemy = hit.collider.GetComponent<SCR_Enemy_Base>();
				if (enemy)
				{
					enemy.Damage((int)m_Damage, m_AmmoType);
				}
				else
				{
					SCR_DecalManager.Instance().PlaceDecal(hit.transform, hit);
				}
			}
		}
		
		// Runs even when no shot was fired, so firing with an empty clip still starts the reload.
		if (m_AmmoInClip == 0)
		{
			StartReloading();
		}
	}
	
	// Fills the clip from the ammo in the bag
	public virtual void Reload()
	{
		// For example, with clip size 12, 3 rounds in the clip and 5 in the bag, it moves 5,
		// leaving 8 in the clip and 0 in the bag.
		int amount = (int)Mathf.Min(m_ClipSize - m_AmmoInClip, m_AmmoInBag);
		m_AmmoInClip += amount;
		m_AmmoInBag -= amount;
	}
	
	public void StartReloading()
	{
		// Does nothing while already reloading, with a full clip or with an empty bag.
		if (!m_Reloading && m_AmmoInClip < m_ClipSize && m_AmmoInBag > 0)
		{
			m_Reloading = true;
			m_ReloadTimer = m_ReloadTime;
		}
	}
	
	public void ModifyAmmoInBag(int amount)
	{
		m_AmmoInBag += amount;
	}
	
	// An enemy lies straight ahead
	public bool HasTarget()
	{
		RaycastHit hit;
		return Physics.Raycast(transform.position, transform.forward, out hit) && hit.collider.GetComponent<SCR_Enemy_Base>() != null;
	}
	
	public void SwitchAmmo(eAmmoTypes ammoType)
	{
		m_AmmoType = ammoType;
	}
	
	public void OnSwitchWeapon()
	{
		m_Reloading = false;
	}
}
