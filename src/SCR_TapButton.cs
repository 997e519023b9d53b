using UnityEngine;

public class SCR_TapButton : MonoBehaviour
{
	private Rect m_Rect;
	private bool m_Used;
	
	void Awake()
	{
		m_Rect = guiTexture.pixelInset;
	}
	
	// Held by a touch, or the mouse, inside the rect
	bool IsHeld()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && m_Rect.Contains(touch.position))
			{
				return true;
			}
		}
		return Input.GetMouseButton(0) && m_Rect.Contains(Input.mousePosition);
	}
	
	public bool IsFingerDown()
	{
		if (!IsHeld())
		{
			m_Used = false;
		}
		return IsHeld() && !m_Used;
	}
	
	// Counts the press as used until the finger is lifted
	public void ResetJoystick()
	{
		m_Used = IsHeld();
	}
	
	public void SetDefaultRect(Rect rect)
	{
		m_Rect = rect;
		guiTexture.pixelInset = rect;
	}
}
