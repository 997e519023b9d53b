using UnityEngine;

/// <summary>
/// Opens m_SubMenu and turns off the main buttons' colliders through EnterExitMenu(true).
/// </summary>
public class SCR_Menu02_GenericButton : SCR_MenuButton02
{
    public GameObject m_SubMenu;
	
    public virtual void Start()
    {
        // Set Submenu to be inactive when menu is created
        m_SubMenu.SetActiveRecursively(false);	
	}

    public override void Activate(SCR_MenuController ctlr)
    {
        base.Activate(ctlr);
        // Allow submenu to activate
        ctlr.EnterExitMenu(true);
        // Enable submenu item
        m_SubMenu.SetActiveRecursively(true);

        // New game always opens level 3. Resume reads the saved "currentlevel", which is 0 when
        // never saved and shows the fallback entry.
        if (this.gameObject.name == "Button_NewGame")
        {
            m_SubMenu.GetComponent<SCR_Menu02_LevelSubmenu>().SetLevelNumber(3);
        }
        else if (this.gameObject.name == "Button_Resume")
        {
            m_SubMenu.GetComponent<SCR_Menu02_LevelSubmenu>().SetLevelNumber(PlayerPrefs.GetInt("currentlevel"));
        }
        
    }
}
