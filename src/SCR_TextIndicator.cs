using UnityEngine;
/// <summary>
/// Timed on-screen text with an optional background. It destroys itself when its lifetime ends.
/// </summary>
public class SCR_TextIndicator : MonoBehaviour
{
	///SETTINGS
	float m_Timer = 0.0f;
	bool m_Active = false;
	public Texture[] m_IndicatorTextures;
	Vector2 sizeMod;

	///COMPONENT CACHE
	GUITexture m_Background = null;
	// Use this for initialization
	void Awake()
	{
		m_Background = transform.GetComponentInChildren<GUITexture>();
		transform.position = Vector3.zero;
		sizeMod = new Vector2(1f,1f);
		// The background stays hidden until ShowIndicator picks a texture.
		m_Background.gameObject.active = false;
	}

	// Update is called once per frame
	void Update()
	{
		if(m_Background.gameObject.active)
		{
			Debug.Log(transform.root.name);
		}
		if(m_Active == true)
		{
			m_Timer -= Time.deltaTime;
			// The countdown runs only after ShowIndicator, so an unshown indicator is never
			// destroyed here.
			if(m_Timer <= 0)
			{
				Destroy(gameObject);
			}
		}
	}

	//Function handles activation of the indicator
	/// <summary>
	/// Shows an indicator.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="lifeTime">Life time.</param>
	/// <param name="position">Screen Pos in pixels</param>
	public void ShowIndicator(string text, float lifeTime, Vector2 position, eIndicatorTypes bgTex)
	{
		transform.position = Vector3.forward*2f;
		m_Active = true;
		guiText.text = text;
		guiText.pixelOffset = position;
		if(bgTex != eIndicatorTypes.eIT_None && m_Background)
		{
			m_Background.gameObject.active = true;
			m_Background.texture = m_IndicatorTextures[(int)bgTex];
			Vector2 bgSize;
			// Size always comes from the first texture, whichever bgTex is shown.
			bgSize.x = m_IndicatorTextures[0].width * sizeMod.x;
			bgSize.y = m_IndicatorTextures[0].height * sizeMod.y;
			// Centers the background on position.
			Rect size = new Rect(position.x - bgSize.x*0.5f, position.y - bgSize.y*0.5f, bgSize.x, bgSize.y);
			m_Background.pixelInset = size;
			size.height = 0;
			// The text center sits a quarter of the background height below position.
			size.y = position.y - bgSize.y*.25f;
			guiText.pixelOffset = size.center;
		}
		m_Timer = lifeTime;
	}
}
