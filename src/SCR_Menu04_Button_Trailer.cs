/*
 * Plays the trailer video through the iOS binding on iPhone; on every other platform it opens a
 * web page instead.
 */
using UnityEngine;

public class SCR_Menu04_Button_Trailer : SCR_Menu04_Button 
{
	public IOSVideoPlayerBinding m_VideoPlayer;
	
	public override void Activate()
	{
		base.Activate();
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			m_VideoPlayer.PlayVideo("trailer.mp4");
		}
		else
		{
			Application.OpenURL("http://game-studio.example/toxin/");
		}
	}
}
