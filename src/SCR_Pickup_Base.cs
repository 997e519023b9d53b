/*
 * Base for collectible items: Awake finds the player's stats by tag, and a Player-tagged collider
 * entering the trigger calls Pickup, which plays the optional sound and destroys the item.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SCR_Pickup_Base : MonoBehaviour {

    public SCR_TextIndicator m_Indicator;
    public AudioClip m_PickupSound;

    protected SCR_PlayerStats m_Player;

    private void Awake() {
        m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<SCR_PlayerStats>();
    }

    public virtual void Pickup() {
        if (m_PickupSound) {
            AudioSource.PlayClipAtPoint(m_PickupSound, transform.position);
        }
        GameObject.Destroy(gameObject);
    }

    void OnTriggerEnter(Collider col) {
        if (col.transform.tag == "Player") {
            Pickup();
        }
    }
}
