using UnityEngine;

public class SCR_TapButton : MonoBehaviour
{
	private Rect m_Rect;
	private bool m_FingerDown;
	private bool m_WasPressed;
	
	void Awake()
	{
		m_Rect = guiTexture.pixelInset;
	}
	
	void Update()
	{
		// Held by a touch or the mouse inside the rect
		bool pressed = Input.GetMouseButton(0) && m_Rect.Contains(Input.mousePosition);
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && m_Rect.Contains(touch.position))
			{
				pressed = true;
			}
		}
		
		if (pressed && !m_WasPressed)
		{
			m_FingerDown = true;
		}
		else if (!pressed)
		{
			m_FingerDown = false;
		}
		m_WasPressed = pressed;
	}
	
	public bool IsFingerDown()
	{
		return m_FingerDown;
	}
	
	// Counts the press as used until the finger is lifted
	public void ResetJoystick()
	{
		m_FingerDown = false;
	}
	
	public void SetDefaultRect(Rect rect)
	{
		m_Rect = rect;
		guiTexture.pixelInset = rect;
	}
}
