/*
 * Runs a new-game confirmation dialog that places its cancel and confirm buttons at screen centre.
 * Each frame, cancel or Space closes the dialog. Confirm or Return resets level progress, saves
 * level 3 as current and loads the loading scene.
 */
using UnityEngine;

public class SCR_NewGameConfirm : MonoBehaviour {

    public SCR_TapButton m_CancelButton;
    public SCR_TapButton m_ConfirmButton;
    public SCR_MainMenuNavigator m_MenuNavigator;

	// Use this for initialization
	void Start () {
        // Confirm sits one button width right of centre and cancel one width left, and both keep
        // their texture's size.
        m_ConfirmButton.SetDefaultRect(new Rect(Screen.width * 0.5f + m_ConfirmButton.guiTexture.pixelInset.width, Screen.height * 0.5f, 
            m_ConfirmButton.guiTexture.pixelInset.width, m_ConfirmButton.guiTexture.pixelInset.height));

        m_CancelButton.SetDefaultRect(new Rect(Screen.width * 0.5f - m_CancelButton.guiTexture.pixelInset.width, Screen.height * 0.5f, 
            m_CancelButton.guiTexture.pixelInset.width, m_CancelButton.guiTexture.pixelInset.height));
	}
	
	// Update is called once per frame
	void Update () {
	    
        // No can do
        if(m_CancelButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Space))
        {
            m_MenuNavigator.m_InMenu = false;
            gameObject.SetActiveRecursively(false);
        }

        if (m_ConfirmButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Return))
        {
            // Reset all the level 'finished' statuses
            // No level has been completed atm
            SCR_GameInfo.ResetLevelStatuses();

            PlayerPrefs.SetInt("currentlevel", 3);
            PlayerPrefs.Save();

            Application.LoadLevel("LoadingScene");
        }
	}
}
