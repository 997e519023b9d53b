/*
 * Cycles a difficulty index through 0, 1 and 2 on each activation and shows the matching overlay
 * texture.
 */
using UnityEngine;

public class SCR_Menu04_Button_Difficulty : SCR_Menu04_Button
{
	private int m_Diff;
	public Texture[] m_Overlay;
	
	public override void Activate()
	{
		base.Activate();
		
		m_Diff++;
		if( m_Diff == 3 )
		{//end, return to start
			m_Diff = 0;
		}
		
		guiTexture.texture = m_Overlay[m_Diff];
	}
}
