/*
 * Grants ammo when collected: the weapon the player holds gets m_AmmoToGivePrimary, every other
 * carried weapon gets m_AmmoToGiveAll, then an optional indicator shows at screen centre.
 */
using UnityEngine;

public class SCR_Pickup_Ammo : SCR_Pickup_Base {

    public int m_AmmoToGivePrimary;
    public int m_AmmoToGiveAll;

    public override void Pickup() {
        base.Pickup();
        SCR_Weapon_Base[] weapons = m_Player.GetWeapons();
        for (int i = 0; i < weapons.Length; i++) {
            if (weapons[i] == m_Player.GetCurrentWeapon()) {
                weapons[i].ModifyAmmoInBag(m_AmmoToGivePrimary);
            }
            else {
                weapons[i].ModifyAmmoInBag(m_AmmoToGiveAll);
            }
        }
        if (m_Indicator) {
            SCR_TextIndicator indi = (SCR_TextIndicator)GameObject.Instantiate(m_Indicator);
            // Only the current weapon's amount is shown, e.g. "+20 Ammo!" even if the other
            // weapons got 5.
            indi.ShowIndicator("+" + m_AmmoToGivePrimary.ToString() + " Ammo!", 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Ammo_Normal);
        }
    }
}
