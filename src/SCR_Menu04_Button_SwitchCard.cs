/*
 * Asks the owning page's Cast component to show the next or the previous card.
 */
using UnityEngine;

public class SCR_Menu04_Button_SwitchCard : SCR_Menu04_Button 
{
	public bool m_Next;
	public override void Activate()
	{
		base.Activate();
		m_Owner.GetComponent<SCR_Menu04_Page_Cast>().SwitchCard(m_Next);
	}
}
