/*
 * Closes its parent submenu and re-enables the controller's button colliders.
 */
using UnityEngine;

public class SCR_Menu02_SubMenu_Exit : SCR_MenuButton02
{
    public override void Activate(SCR_MenuController ctlr)
    {
        base.Activate(ctlr);
        // Exit the menu
        ctlr.EnterExitMenu(false);
        // Disable this submenu
        transform.parent.gameObject.SetActiveRecursively(false);
    }
}
