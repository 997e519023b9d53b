/*
 * Tracks health, score, money, the kill multiplier and four ammo counts, and owns the weapon
 * array. SwitchWeapon moves a chosen weapon into SCR_PlayerControl.m_CurrentWeapon under the
 * WeaponHolder object. Start finds the HUD and loads ammo from PlayerPrefs. When a PlayerInventory
 * object exists, Start replaces the inspector-assigned weapons with inventory-spawned ones, then
 * equips slot 0.
 */
using UnityEngine;

public class SCR_PlayerStats : MonoBehaviour
{
    private SCR_HUD m_HUD;
    public SCR_TextIndicator m_DeathIndicator;
    public int m_CurrentHealth;
    public int m_MaxHealth;
    private int m_Score;
    private int m_Money;
    private int m_Multiplier;
    private int m_MultiKillCounter;

    private bool m_Invulnerable;
    private bool m_InfiniteAmmo;

    public AudioClip m_PainClip;

    public SCR_Weapon_Base[] m_Weapons;
    private GameObject m_WeaponHolder;

    private SCR_PlayerControl controls;
    private int[] m_AmmoAmounts;

    void Start()
    {
        m_HUD = GameObject.Find("GUI_Hud").GetComponent<SCR_HUD>();
        controls = this.gameObject.GetComponent<SCR_PlayerControl>();
        m_WeaponHolder = GameObject.Find("WeaponHolder");
        m_CurrentHealth = m_MaxHealth;
        m_Invulnerable = false;
        m_AmmoAmounts = new int[4];

        for (eAmmoTypes i = eAmmoTypes.eAT_Normal; (int)i < 4; ++i)
        {
            // PlayerPrefs keys are the enum member names; missing keys default to 42, or 400 for
            // the type whose value is 0.
            if (PlayerPrefs.HasKey(i.ToString()))
            {
                m_AmmoAmounts[(int)i] = PlayerPrefs.GetInt(i.ToString());
            }
            else
            {
                m_AmmoAmounts[(int)i] = 42;
                if (i == 0)
                    m_AmmoAmounts[(int)i] = 400;
            }

        }

        GameObject objInventory = GameObject.Find("PlayerInventory");
        if (objInventory)
        {
            // Scene-placed weapons are destroyed before SpawnWeapons replaces the array.
            for (int i = 0; i < m_Weapons.Length; ++i)
            {
                Destroy(m_Weapons[i].gameObject);
            }

            objInventory.GetComponent<SCR_PlayerInventory>().SpawnWeapons(this);
        }

        // Needs at least one weapon; an empty array makes the index throw.
        SwitchWeapon(0);
        m_Multiplier = 1;
        m_MultiKillCounter = 0;

    }

    void Update()
    {

    }

    public void SwitchAmmo(eAmmoTypes ammoType)
    {
        controls.m_CurrentWeapon.SwitchAmmo(ammoType);

    }

    public int GetAmmoAmmount(eAmmoTypes ammoType)
    {
        return m_AmmoAmounts[(int)ammoType];
    }

    public void SetAmmoAmmount(eAmmoTypes ammoType, int amount)
    {
        m_AmmoAmounts[(int)ammoType] = amount;
    }
    
    /// <summary>
    /// Does nothing if the slot is already current. The new weapon is placed and parented first,
    /// the old one is then notified, disabled, deactivated and unparented, and finally the new one
    /// is activated and shown on the HUD; a slot out of range throws.
    /// </summary>
    public void SwitchWeapon(int weaponSlot)
    {
        if (controls.m_CurrentWeapon != m_Weapons[weaponSlot])
        {
            if (controls.m_CurrentWeapon)
            {
                controls.m_CurrentWeapon.OnSwitchWeapon();
            }
            
            m_Weapons[weaponSlot].enabled = true;
            m_Weapons[weaponSlot].transform.position = m_WeaponHolder.transform.position;
            m_Weapons[weaponSlot].transform.parent = m_WeaponHolder.transform;
            // Applied after parenting, so the offset is in the holder's local space.
            m_Weapons[weaponSlot].transform.localPosition += m_Weapons[weaponSlot].m_WeaponOffset;
            m_Weapons[weaponSlot].transform.rotation = m_WeaponHolder.transform.rotation;

            if (controls.m_CurrentWeapon)
            {
                controls.m_CurrentWeapon.enabled = false;
                controls.m_CurrentWeapon.gameObject.SetActiveRecursively(false);
                controls.m_CurrentWeapon.transform.parent = null;
            }
            controls.m_CurrentWeapon = m_Weapons[weaponSlot];
            controls.m_CurrentWeapon.gameObject.SetActiveRecursively(true);
            m_HUD.SetSilhouette(controls.m_CurrentWeapon.m_Silhouette, controls.m_CurrentWeapon.m_WeaponName);
        }

    }

    public SCR_Weapon_Base[] GetWeapons()
    {
        return m_Weapons;
    }

    public SCR_Weapon_Base GetCurrentWeapon()
    {
        return controls.m_CurrentWeapon;
    }

    /// <summary>
    /// Positive amounts heal with no clamp to m_MaxHealth. Zero or negative amounts count as
    /// damage, which shows blood, plays the pain clip and resets the kill chain. Every call at or
    /// below zero health starts the death routine again.
    /// </summary>
    public void ModifyHealth(int amount)
    {
        if (!m_Invulnerable)
        {
            m_CurrentHealth += amount;
            if (amount <= 0)
            {
                m_HUD.ShowBlood();
                AudioSource.PlayClipAtPoint(m_PainClip, transform.position);
                m_MultiKillCounter = 0;
                m_Multiplier = 1;
            }
            if (m_CurrentHealth <= 0)
            {
                Debug.Log("DEAD");
                StartCoroutine("KillPlayer");
            }
        }
    }

    public int GetScore()
    {
        return m_Score;
    }

    public int GetMoney()
    {
        return m_Money;
    }

    public int GetMultiplier()
    {
        return m_Multiplier;
    }

    /// <summary>
    /// The score is added as given; the multiplier is not applied here.
    /// </summary>
    public void ModifyScore(int score)
    {
        m_Score += score;
        m_HUD.ShowScoreIndicator(score);

        m_HUD.m_ScoreAmount.text = m_Score.ToString();
    }

    public void ModifyMoney(int money)
    {
        m_Money += money;
    }

    /// <summary>
    /// The multiplier rises on every second consecutive kill: kills 2 and 4 give 2 and then 3, and
    /// damage resets the chain.
    /// </summary>
    public void KilledEnemy()
    {
        m_MultiKillCounter += 1;
        if (m_MultiKillCounter % 2 == 0)
        {
            m_Multiplier += 1;
        }

    }

    public void KillPlayer()
    {
        SCR_GameManager.Instance().EndLevel(true);
    }
    
}
