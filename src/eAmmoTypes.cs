/// <summary>
/// Ammo kinds that a weapon passes with each hit to SCR_Enemy_Base.Damage.
/// </summary>
public enum eAmmoTypes { eAT_Normal, eAT_Incendiary, eAT_Explosive, eAT_Toxic }
