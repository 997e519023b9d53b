using System;
using UnityEngine;

public class SCR_Pickup_VendingMachine : MonoBehaviour {

    private float m_Timer;
    //The health that will be added to the player
    private int m_HealthAmount = 10;
    //Text object thta will pop up when the player gets health
    public SCR_TextIndicator m_Indicator;
    private bool m_PickedUp;
    //Cost to the player for health
    int m_Cost = 5;
    //Sound clip for when the player picks up the health
    public AudioClip m_VendingSound;
    //Position of the indicator GUI text
    Vector2 m_IndicatorPos;
    Shader m_FlickerShaderA;
    Shader m_FlickerShaderB;
    GameObject m_Machine;
    bool flickerSwitch;

	// Use this for initialization
	void Start () {
        flickerSwitch = true;
        // This trigger must be a child of the machine whose material flickers.
        m_Machine = transform.parent.gameObject;
        m_FlickerShaderA = m_Machine.renderer.material.shader;
        m_FlickerShaderB = Shader.Find("Mobile/Transparent/Vertex Color");
        
        // Taken once at Start, so later screen size changes do not move it.
        m_IndicatorPos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        m_PickedUp = false;
	}

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Player") {
            SCR_PlayerStats stats = col.gameObject.GetComponent<SCR_PlayerStats>();
            // Cost is taken first and refunded if the balance goes negative, so buying needs at
            // least m_Cost. With 4 money: 4-5 = -1, refunded back to 4.
            stats.ModifyMoney(-m_Cost);
            //Check if the player has enough money
            if (stats.GetMoney() >= 0) {
                stats.ModifyHealth(m_HealthAmount);
                m_PickedUp = true;
                AudioSource.PlayClipAtPoint(m_VendingSound, transform.position);
                SCR_TextIndicator indi = (SCR_TextIndicator)GameObject.Instantiate(m_Indicator);
                indi.ShowIndicator("+" + m_HealthAmount + " health!", 2.5f, m_IndicatorPos, eIndicatorTypes.eIT_VendingMachine);
            }
            else {
                stats.ModifyMoney(m_Cost);
            }
        }
    }

    void Update () {
        if (m_PickedUp) {
            // Turns off this trigger after one use and restores the original shader so the machine
            // stops flickering.
            gameObject.active = false;
            m_Machine.renderer.material.shader = m_FlickerShaderA;
            return;
        }
        // The integer Range excludes 10, so each frame has a 1 in 10 chance to swap shaders.
        int rand = UnityEngine.Random.Range(0, 10);
        if (rand == 0) {
            if (flickerSwitch) {
                m_Machine.renderer.material.shader = m_FlickerShaderB;
            }
            else {
                m_Machine.renderer.material.shader = m_FlickerShaderA;
            }
            flickerSwitch = !flickerSwitch;
        }
	}

	
}
