/*
 * Turns touches inside the GUI texture's pixel inset into a position from -1 to 1 on each axis,
 * which GetPosition returns.
 */
using UnityEngine;

public class SCR_Joystick : MonoBehaviour
{
	private Rect m_Rect;
	private Vector2 m_Position;
	
	void Awake()
	{
		m_Rect = guiTexture.pixelInset;
	}
	
	void Update()
	{
		// Resets every frame and the last touch inside wins. With rect x 0 and width 200, a touch
		// at x 150 gives (150-100)/100 = 0.5.
		m_Position = Vector2.zero;
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && m_Rect.Contains(touch.position))
			{
				// -1..1 from the centre of the rect
				m_Position.x = Mathf.Clamp((touch.position.x - m_Rect.center.x) / (m_Rect.width * 0.5f), -1, 1);
				m_Position.y = Mathf.Clamp((touch.position.y - m_Rect.center.y) / (m_Rect.height * 0.5f), -1, 1);
			}
		}
	}
	
	public Vector2 GetPosition()
	{
		return m_Position;
	}
}
