using UnityEngine;

public class SCR_Pickup_Weapon : SCR_Pickup_Base {
    public GameObject m_Weapon;
    bool AlreadyHas;
    public override void Pickup() {


        if (m_Weapon) {
            //Pops up pick up text
            SCR_TextIndicator indi = (SCR_TextIndicator)GameObject.Instantiate(m_Indicator);
            //Shows Weapon name
            indi.ShowIndicator(m_Weapon.name.Substring(4), 2.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Weapon);
            AlreadyHas = false;
            GameObject t_Weapon = Instantiate(m_Weapon, Vector3.zero, Quaternion.identity) as GameObject;
            //If player already has that weapon, destroy weapon and give 10 ammo
            for (int i = 0; i < m_Player.m_Weapons.Length; i++) {
                // Matches by instance name. Instantiate adds a "(Clone)" suffix, which matches
                // weapons added here.
                if (t_Weapon.name == m_Player.m_Weapons[i].name) {
                    AlreadyHas = true;
                    Destroy(t_Weapon);
                    // A duplicate weapon gives 10 bag ammo instead.
                    m_Player.m_Weapons[i].ModifyAmmoInBag(10);
                    break;
                }
            }
            if (!AlreadyHas) {
                //Player does not have the weapon yet, so add it to the weapons array
                SCR_Weapon_Base[] temp = m_Player.m_Weapons;
                // Grows the array by one and keeps existing order, with the new weapon last.
                m_Player.m_Weapons = new SCR_Weapon_Base[temp.Length + 1];
                for (int i = 0; i < temp.Length; i++) {
                    m_Player.m_Weapons[i] = temp[i];
                }
                m_Player.m_Weapons[m_Player.m_Weapons.Length - 1] = t_Weapon.GetComponent<SCR_Weapon_Base>();
                t_Weapon.SetActiveRecursively(false);
            }
        }
        // Sound and removal happen even when no weapon is set.
        base.Pickup();
    }
}
