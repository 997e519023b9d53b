/*
 * Shows a chosen level's name, description and picture on text meshes and a renderer. It starts
 * that level by saving it to PlayerPrefs and loading the loading scene.
 */
using UnityEngine;

public class SCR_Menu02_LevelSubmenu : MonoBehaviour {

    
    private string m_DescriptionString;
    public int m_LevelNumber = 3;

    public TextMesh m_DescriptionMesh;
    public TextMesh m_NameMesh;
    public SCR_LevelDescriptions m_Descriptions;
    public GameObject m_LevelPicture;

	// Use this for initialization
	void Start () {
             
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartLevel()
    {
        // Reset all the level 'finished' statuses
        // No level has been completed atm
        SCR_GameInfo.ResetLevelStatuses();

        // m_LevelNumber stays 3 until SetLevelNumber runs, and it is stored under "currentlevel"
        // before the scene loads.
        PlayerPrefs.SetInt("currentlevel", m_LevelNumber);
        PlayerPrefs.Save();

        Application.LoadLevel("LoadingScene");
    }

    public void SetLevelNumber(int levelNumber)
    {
        m_LevelNumber = levelNumber;

        if(m_DescriptionMesh)
        {
            m_DescriptionString = m_Descriptions.GetDescription(levelNumber);
            m_DescriptionMesh.text = m_DescriptionString;
        }

        if(m_NameMesh)
        {
            // Pads to two digits, so level 3 reads "Level 03".
            m_NameMesh.text = "Level " + m_LevelNumber.ToString("00");
        }

        if(m_LevelPicture)
        {
            m_LevelPicture.renderer.material.mainTexture = m_Descriptions.GetPicture(levelNumber);
        }

    }
}
