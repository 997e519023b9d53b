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
		nav.m_InMenu = true;
		if (m_SubMenu)
		{
			m_SubMenu.SetActiveRecursively(true);
		}
	}
}
