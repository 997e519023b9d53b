/*
 * Holds description strings and pictures per level and returns the one for a level number, falling
 * back to entry 0 when the number is out of range. Awake fills the 24 descriptions, so
 * GetDescription only works after Awake has run; the pictures come from whatever array is assigned
 * in the Inspector.
 */
using UnityEngine;

public class SCR_LevelDescriptions : MonoBehaviour {

    public string[] m_descriptions;
    public Texture[] m_LevelPictures; 

    void Awake()
    {
        // Index 0 is the fallback entry, and indices 1 to 23 match level numbers directly, so
        // level 5 reads index 5.
        m_descriptions = new string[24];

        m_descriptions[0] = "no description exits \n for this entry";
        m_descriptions[1] = "this is \n Level 01 \n description!";
        m_descriptions[2] = "this is \n Level 02 \n description!";
        m_descriptions[3] = "this is \n Level 03 \n description!";
        m_descriptions[4] = "this is \n Level 04 \n description!";
        m_descriptions[5] = "this is \n Level 05 \n description!";
        m_descriptions[6] = "this is \n Level 06 \n description!";
        m_descriptions[7] = "this is \n Level 07 \n description!";
        m_descriptions[8] = "this is \n Level 08 \n description!";
        m_descriptions[9] = "this is \n Level 09 \n description!";
        m_descriptions[10] = "this is \n Level 10 \n description!";
        m_descriptions[11] = "this is \n Level 11 \n description!";
        m_descriptions[12] = "this is \n Level 12 \n description!";
        m_descriptions[13] = "this is \n Level 13 \n description!";
        m_descriptions[14] = "this is \n Level 14 \n description!";
        m_descriptions[15] = "this is \n Level 15 \n description!";
        m_descriptions[16] = "this is \n Level 16 \n description!";
        m_descriptions[17] = "this is \n Level 17 \n description!";
        m_descriptions[18] = "this is \n Level 18 \n description!";
        m_descriptions[19] = "this is \n Level 19 \n description!";
        m_descriptions[20] = "this is \n Level 20 \n description!";
        m_descriptions[21] = "this is \n Level 21 \n description!";
        m_descriptions[22] = "this is \n Level 22 \n description!";
        m_descriptions[23] = "this is \n Level 23 \n description!";
    }

    public string GetDescription(int levelNumber)
    {
        // Any number outside 0 to Length-1 returns the fallback, so 24 and -1 both yield entry 0.
        if (levelNumber >= m_descriptions.Length || levelNumber < 0)
        { return m_descriptions[0]; }

        return m_descriptions[levelNumber];
    }

    public Texture GetPicture(int levelNumber)
    {
        // Same bounds rule as the descriptions, but checked against the pictures array's own
        // length, which need not be 24.
        if (levelNumber >= m_LevelPictures.Length || levelNumber < 0)
        { return m_LevelPictures[0]; }

        return m_LevelPictures[levelNumber];
    }
}
