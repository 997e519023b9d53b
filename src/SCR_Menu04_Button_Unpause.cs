/*
 * Tells the game manager to unpause after the base activation clears the highlight.
 */
using UnityEngine;

public class SCR_Menu04_Button_Unpause : SCR_Menu04_Button 
{
	public override void Activate(){
		base.Activate();
		SCR_GameManager.Instance().UnPauseGame();}
}
