/*
 * Activating it asks m_Menu to start the currently chosen level.
 */
using UnityEngine;

public class SCR_Menu02_PlayLevel : SCR_MenuButton02
{
    public override void Activate(SCR_MenuController ctlr)
    {
        base.Activate(ctlr);
        m_Menu.StartLevel();
 
    }
}
