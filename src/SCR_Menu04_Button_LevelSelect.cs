/*
 * Stores its level number under the currentlevel preference, saves it, then loads LoadingScene.
 */
using UnityEngine;

public class SCR_Menu04_Button_LevelSelect : SCR_Menu04_Button 
{
	public int m_LevelNumber;
	
	public override void Activate ()
	{
		base.Activate ();
		PlayerPrefs.SetInt("currentlevel",m_LevelNumber);
		PlayerPrefs.Save();
		Application.LoadLevel("LoadingScene");
	}
}
