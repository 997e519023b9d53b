/*
 * Flips a flag on each activation, showing overlay 0 when the flag is on and overlay 1 when it is
 * off.
 */
using UnityEngine;

public class SCR_Menu04_Button_InvertToggle : SCR_Menu04_Button
{
	private bool m_On;
	public Texture[] m_Overlay;
	
	public override void Activate()
	{
		base.Activate();
		m_On = !m_On;
		if( m_On )
		{
			guiTexture.texture = m_Overlay[0];
		}
		else
		{
			guiTexture.texture = m_Overlay[1];
		}
	}
}
