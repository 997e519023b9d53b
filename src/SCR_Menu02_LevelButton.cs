/*
 * Opens the submenu, then shows this button's own level there.
 */
using UnityEngine;

public class SCR_Menu02_LevelButton : SCR_Menu02_GenericButton
{
    public int m_LevelNumber;


    public override void Start()
    {
        base.Start();
    }

    public override void Activate(SCR_MenuController ctlr)
    {
        
        base.Activate(ctlr);
        // Comes after base.Activate, so it replaces any level the base chose by button name.
        m_SubMenu.GetComponent<SCR_Menu02_LevelSubmenu>().SetLevelNumber(m_LevelNumber);
    }
        
}
