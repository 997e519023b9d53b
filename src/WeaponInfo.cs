/// <summary>
/// Stats for one weapon; SCR_Weapon_Base reads Damage, RateOfFire and BulletCap, which it uses as
/// the clip size.
/// </summary>
public struct WeaponInfo
{
	public string Name;
	public string WpnInfo;
	public float Damage;
	public float Accuracy;
	public float BulletCap;
	public float RateOfFire;
	public eWeapons WeaponEnum;
}
