using UnityEngine;

/// <summary>
/// Abstract layer whose overrides only forward to SCR_Weapon_Base.
/// </summary>
public abstract class SCR_Weapon_AssaultRifle_Base : SCR_Weapon_Base 
{
	 /// <summary>
	 /// base.Awake runs before anything added here.
	 /// </summary>
	 protected override void Awake()		//base goes first
	{
		base.Awake();
	}
	 protected override void Start()
	{
		base.Start();	
	}
	 protected override void Update()
	{
		base.Update();	
	}

	//setup function calls
	//no need to use new
	public override void Fire()
	{
		base.Fire();
	}
	
	public override void Reload()
	{
		base.Reload();
	}
}
