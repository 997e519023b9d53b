/*
 * Every m_RadarSearchTime seconds, redraws a 128x128 radar texture from the HUD_Radar base image.
 * Red 2x2 dots mark enemies on layer 9 within range and 49 units, rotated into the player's
 * heading. A green dot shows the direction to Trigger_Puzzle at a fixed radius. The component
 * needs SCR_PlayerStats on the same object.
 */
using UnityEngine;

public class SCR_Radar : MonoBehaviour
{
    private SCR_PlayerStats m_PlayerStats;

    public float m_RadarRange;
    public float m_RadarSearchTime;

    private float m_RadarTimer;
    private float m_MaxRadarDist = 49.0f;

    private GUITexture radarTex;
    private Vector3 m_EndPos;

    private Texture BaseTexture;
    private Texture2D tex;
    private Color[] cols;
    private Color[] endCols;

    void Awake()
    {
        m_PlayerStats = this.gameObject.GetComponent<SCR_PlayerStats>();
        radarTex = GameObject.Find("HUD_Radar").GetComponent<GUITexture>();
        BaseTexture = radarTex.texture;

        cols = new Color[4];
        for (int i = 0; i < 4; ++i)
            cols[i] = Color.red;

        endCols = new Color[4];
        for (int i = 0; i < 4; ++i)
            endCols[i] = Color.green;

        m_RadarTimer = m_RadarSearchTime;
        m_EndPos = GameObject.Find("Trigger_Puzzle").transform.position;
       
    }

	void Start ()
    {
	}

	void Update ()
    {
        m_RadarTimer -= Time.deltaTime;
        if (m_RadarTimer <= 0)
        {
            m_RadarTimer = m_RadarSearchTime;
            // The previous texture is destroyed so textures don't pile up between refreshes.
            if (tex) Destroy(tex);
            tex = new Texture2D(128, 128, TextureFormat.ARGB32, false);
            // The base texture must be a readable Texture2D with 128x128 pixels for the copy to
            // fit.
            tex.SetPixels(((Texture2D)BaseTexture).GetPixels());

            int texHeight = tex.height;
            int texWidth = tex.width;
            
            Collider[] hits = Physics.OverlapSphere(m_PlayerStats.transform.position, m_RadarRange, 1 << 9);

            // Angle returns an unsigned 0 to 180; the sign of this dot tells which way the player
            // has turned, and so which way to rotate.
            float dot = Vector3.Dot(Vector3.forward, -transform.right);

            foreach (Collider hit in hits)
            {

                // A hit that is not tagged Enemy, and whose parent isn't either, keeps the
                // player's own position and plots at the centre.
                Vector3 enemyPos = transform.position;
                if (hit.gameObject.tag == "Enemy")
                {
                    enemyPos = hit.gameObject.transform.position;
                }
                else if (hit.transform.parent.gameObject.tag == "Enemy")
                {
                    enemyPos = hit.gameObject.transform.parent.position;
                }

                

               float dist  = Vector3.Distance(enemyPos, transform.position);
               if (dist <= m_MaxRadarDist)
               {
               
                   Vector3 dir = enemyPos - transform.position;
                   dir.Normalize();
                   // Scale: 0.01 of the distance times the texture size; 49 units gives 0.49 × 128
                   // ≈ 63 px from centre, inside the texture. An enemy 20 units ahead plots about
                   // 26 px above centre.
                   dist *= 0.01f;

                   float a = Vector3.Angle(Vector3.forward, transform.forward);
                   a *= Mathf.Deg2Rad;
           
                   
                   float newx = dir.x * Mathf.Cos(a *Mathf.Sign(dot)) - dir.z * Mathf.Sin(a * Mathf.Sign(dot));
                   float newz = dir.x * Mathf.Sin(a * Mathf.Sign(dot)) + dir.z * Mathf.Cos(a);

                   Vector2 pos;
                   pos.x = newx * dist * texWidth + texWidth * 0.5f;
                   pos.y = newz * dist * texHeight + texHeight * 0.5f;
                   tex.SetPixels((int)pos.x, (int)pos.y, 2, 2, cols);
               }
            }

            Vector3 dir2 = m_EndPos - transform.position;
            dir2.Normalize();
            float dot2 = Vector3.Dot(Vector3.forward, -transform.right);
            float a2 = Vector3.Angle(Vector3.forward, transform.forward);
           
            a2 *= Mathf.Deg2Rad * Mathf.Sign(dot2);

            float endX = dir2.x * Mathf.Cos(a2) - dir2.z * Mathf.Sin(a2);
            float endZ = dir2.x * Mathf.Sin(a2) + dir2.z * Mathf.Cos(a2);

            Vector2 newPos;
            // The objective always sits at maximum radar radius, so only its direction is shown.
            newPos.x = endX * m_MaxRadarDist * 0.01f * texWidth + texWidth * 0.5f;
            newPos.y = endZ * m_MaxRadarDist * 0.01f * texHeight + texHeight * 0.5f;

            tex.SetPixels((int)newPos.x, (int)newPos.y, 2, 2, endCols);

            // Apply uploads the changed pixels before the HUD texture is swapped.
            tex.Apply();

            radarTex.texture = tex;
        }
    }
}
