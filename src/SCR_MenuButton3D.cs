/*
 * Hides its submenu at start. When the navigator reports a press, it shows the submenu and sets
 * m_InMenu to stop further presses. Without a submenu, it does nothing.
 */
using UnityEngine;

public class SCR_MenuButton3D : MonoBehaviour
{
	public GameObject m_SubMenu;
	
	public virtual void Start()
	{
		// Submenu starts hidden
		if (m_SubMenu)
		{
			m_SubMenu.SetActiveRecursively(false);
		}
	}
	
	public virtual void ShowSubMenu(SCR_MainMenuNavigator nav)
	{
		if (m_SubMenu)
		{
			nav.m_InMenu = true;
			m_SubMenu.SetActiveRecursively(true);
		}
	}
}
