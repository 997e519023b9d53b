/*
 * Holds the chosen weapons as enum values on an object that survives scene loads. If nothing was
 * set before Start, the list defaults to a single Beretta. SpawnWeapons loads a prefab for each
 * entry from Resources, instantiates it inactive and hands the components to SCR_PlayerStats.
 */
using UnityEngine;

public class SCR_PlayerInventory : MonoBehaviour
{
    private eWeapons[] m_Weapons;
    private int numOfSlots;

	void Start ()
    {
        if (m_Weapons == null)
        {
            eWeapons[] beret = { eWeapons.eW_Beretta };
            SetWeapons(beret);
        }

        DontDestroyOnLoad(this.gameObject);
	}

    public void SetWeapons(eWeapons[] newWeapons)
    {
        m_Weapons = null;
        m_Weapons = new eWeapons[newWeapons.Length];
        // Stores the caller's array reference itself, so later edits to that array show up here.
        m_Weapons = newWeapons;
    }

    public eWeapons[] GetWeapons()
    {
        return m_Weapons;
    }

    public void SpawnWeapons(SCR_PlayerStats player)
    {
        numOfSlots = 0;

        GameObject[] inv = new GameObject[m_Weapons.Length];

        for (int i = 0; i < m_Weapons.Length; i++)
        {
            if (m_Weapons[i] != eWeapons.eW_None)
            {
                // The prefab name drops the first three characters of the enum name and lowercases
                // the rest; eW_Beretta loads Prefabs/Weapons/WPN_beretta.
                string weaponName = m_Weapons[i].ToString().Substring(3).ToLower();
                GameObject weapon = Resources.Load("Prefabs/Weapons/WPN_" + weaponName, typeof(GameObject)) as GameObject;

                // Entries without a prefab are skipped, and numOfSlots counts only spawned
                // weapons, so the player's array has no gaps.
                if (weapon)
                {
                    inv[numOfSlots] = Instantiate(weapon) as GameObject;
                    inv[numOfSlots].active = false;
                    ++numOfSlots;
                }
            }
        }

        player.m_Weapons = new SCR_Weapon_Base[numOfSlots];

        for (int i = 0; i < numOfSlots; i++)
        {
            player.m_Weapons[i] = inv[i].GetComponent<SCR_Weapon_Base>();
        }
    }
}
