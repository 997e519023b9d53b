/*
 * Pause-menu controller whose overrides only forward to the base controller.
 */
using UnityEngine;

public class SCR_Menu04_Controller_Pause : SCR_Menu04_Controller 
{
	public override void Awake()
	{
		base.Awake();
		
	}
	public override void Update()
	{
		base.Update();
	}
}
