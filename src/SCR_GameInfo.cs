/*
 * Sets the saved finished flag of levels 01 to 23 to 0 in PlayerPrefs, then saves.
 */
using UnityEngine;

public class SCR_GameInfo : MonoBehaviour
{
	public const int m_NumLevels = 24;
	
	// Clears every level's saved 'finished' status
	public static void ResetLevelStatuses()
	{
		for (int i = 1; i < m_NumLevels; i++)
		{
			PlayerPrefs.SetInt("Level" + i.ToString("00") + "_Finished", 0);
		}
		PlayerPrefs.Save();
	}
}
