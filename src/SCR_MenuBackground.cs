/*
 * Sizes the attached GUI texture to the full screen, or to a centred half-size rect when
 * m_FullScreen is off.
 */
using UnityEngine;

public class SCR_MenuBackground : MonoBehaviour {
    public bool m_FullScreen = true;

	// Use this for initialization
    void Start()
    {
        Rect newRect = new Rect(0,0,Screen.width, Screen.height);
        if (m_FullScreen == false)
        {
            newRect.width = Screen.width * 0.5f;
            newRect.height = Screen.height * 0.5f;
            // Centring example: on 1000 by 800 the rect is 500 by 400 at (250, 200).
            newRect.x = (Screen.width * 0.5f) - (newRect.width * 0.5f);
            newRect.y = (Screen.height * 0.5f) - (newRect.height * 0.5f);   
        }

        guiTexture.pixelInset = newRect;
        transform.position = new Vector3(0,0,-1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
