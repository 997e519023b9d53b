using UnityEngine;

/***********************************
Menu Button 02

Base class for the map menu's buttons,
activated by SCR_MenuController
************************************/
public class SCR_MenuButton02 : MonoBehaviour
{
	public SCR_Menu02_LevelSubmenu m_Menu;
	
	public virtual void Activate(SCR_MenuController ctlr)
	{
		Debug.Log("Button " + name + " Activated");
	}
}
