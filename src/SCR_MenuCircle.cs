using UnityEngine;

public class SCR_MenuCircle : MonoBehaviour {

    private Vector3 m_OrigionalScale;
    private int m_PulseDir;
    private float m_Speed = 10;
    private float pulseMax = 2.0f;
    private float m_pulseSpeed = 5f;


	// Use this for initialization
	void Start () {
        // Set Original Scale
        m_OrigionalScale = transform.localScale;

        // Reverse Rotation Direction
        int dir = Random.Range(1, 3);
        // Integer Random.Range excludes the max, so dir is 1 or 2 and about half the circles spin
        // the other way.
        if (dir == 1) { m_Speed *= -1; }

        // Choose Pulse Direction
        while (m_PulseDir == 0)
        {
            // Yields -1, 0 or 1; the loop retries until the value is non-zero so the pulse always
            // moves.
            m_PulseDir = Random.Range(-1, 2);
        }

        // Modify Pulse Speed
        m_pulseSpeed += Random.Range(-2.5f, 2.5f); 
	}
	
	// Update is called once per frame
	void Update () {
	    // Rotate Logo Around Up Axis
        transform.RotateAround(Vector3.up, (Time.deltaTime * (Mathf.PI / 180)) * m_Speed);

        // Apply Pulse Scale
        Vector3 new_scale = transform.localScale;
        // After Start's jitter the pulse speed lies between 2.5 and 7.5 per second. Only x and z
        // scale; y is unchanged.
        new_scale.x +=  m_PulseDir * m_pulseSpeed * Time.deltaTime;
        new_scale.z += m_PulseDir * m_pulseSpeed * Time.deltaTime;
        transform.localScale = new_scale; 

        // Reverse Expansion Direction
        if (new_scale.x >= m_OrigionalScale.x + pulseMax)
        { m_PulseDir = -1; }
        // Bounces within original ±2. A large frame step can overshoot the bound before the
        // direction flips.
        if (new_scale.x <= m_OrigionalScale.x - pulseMax)
        { m_PulseDir = 1; }
	}
}
