/*
 * Tells the menu controller to show the page given by this button's enum value.
 */
using UnityEngine;

public class SCR_Menu04_Button_SwitchPage : SCR_Menu04_Button 
{
	public eMenuPages m_PageToSwitchTo;
	public override void Activate()
	{
		base.Activate();
		m_Controller.SwitchPage((int)m_PageToSwitchTo);
	}
}
