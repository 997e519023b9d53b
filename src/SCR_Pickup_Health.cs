/*
 * Adds m_HealthBonus to the player's health when collected, after the base sound and destroy, then
 * shows an optional centered indicator.
 */
using UnityEngine;

public class SCR_Pickup_Health : SCR_Pickup_Base {

    public int m_HealthBonus;

    public override void Pickup() {
        base.Pickup();
        // Destroy takes effect at frame end, so these lines still run after base.Pickup.
        m_Player.ModifyHealth(m_HealthBonus);
        if (m_Indicator) {
            SCR_TextIndicator indi = (SCR_TextIndicator)GameObject.Instantiate(m_Indicator);
            indi.ShowIndicator("+" + m_HealthBonus + " Health!", 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Health);
        }
    }

}
