/*
 * Maps a weapon name to fixed stats. GetWeaponInfo lowercases the name, writes every field of the
 * single static s_WeaponInfo for the matching case, and returns it. Each call overwrites the
 * values left by the previous call.
 */
using UnityEngine;

public class SCR_WeaponStats : MonoBehaviour
{
	
	
	public static WeaponInfo 		s_WeaponInfo;
	
	//amount of ammo remaining for that weapon
	static System.Collections.Generic.Dictionary<string,int> s_AmmoRemaining;
	
	
	/// <summary>
	/// Matching ignores letter case because the name is lowercased first and every case label is
	/// lowercase. A null name throws a NullReferenceException at ToLower.
	/// </summary>
	public static WeaponInfo GetWeaponInfo(string name)
	{
		name = name.ToLower();
				
		switch(name)
		{
		case "beretta":
			// Name holds the display spelling and casing, which can differ from the lookup key.
			s_WeaponInfo.Name = "Beretta";
			// The "\n" sequences split the description into separate lines wherever it is shown.
			s_WeaponInfo.WpnInfo = "I AM A BERETTA!\n I AM A SMALL PISTOL!\n I DO LITTLE DAMAGE";
			s_WeaponInfo.Damage	= 10f;
			s_WeaponInfo.Accuracy = 90f;
			s_WeaponInfo.BulletCap = 20f;
			s_WeaponInfo.RateOfFire = 3f;
			s_WeaponInfo.WeaponEnum = eWeapons.eW_Beretta;
			break;
		case "browning":
			s_WeaponInfo.Name = "Browning";
			s_WeaponInfo.WpnInfo = "I AM A BROWNING!\n I AM A BROWN PISTOL!\n I DO BROWN DAMAGE";
			s_WeaponInfo.Damage	= 50f;
			s_WeaponInfo.Accuracy = 40f;
			s_WeaponInfo.BulletCap = 70f;
			s_WeaponInfo.RateOfFire = 5f;
			s_WeaponInfo.WeaponEnum = eWeapons.eW_Browning;
			break;
		// Apart from its name, text and enum, coltpython has the same numbers as beretta.
		case "coltpython":
			s_WeaponInfo.Name = "ColtPython";
			s_WeaponInfo.WpnInfo = "I AM A Colt Python!\n I AM A SNAKE PISTOL!\n I DO SNAKE DAMAGE";
			s_WeaponInfo.Damage	= 10f;
			s_WeaponInfo.Accuracy = 90f;
			s_WeaponInfo.BulletCap = 20f;
			s_WeaponInfo.RateOfFire = 3f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_ColtPython;
			break;
		case "colt45":
			s_WeaponInfo.Name = "Colt45";
			s_WeaponInfo.WpnInfo = "I AM A Colt45!\n I AM A 45 PISTOL!\n I DO 45 DAMAGE";
			s_WeaponInfo.Damage	= 90f;
			s_WeaponInfo.Accuracy = 67f;
			s_WeaponInfo.BulletCap = 20f;
			s_WeaponInfo.RateOfFire = 1f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_Colt45;
			break;
		case "g18":
			s_WeaponInfo.Name = "G18";
			s_WeaponInfo.WpnInfo = "I AM A G18!\n I AM 3 times better than A G6 PISTOL!\n I DO musical DAMAGE";
			s_WeaponInfo.Damage	= 40f;
			s_WeaponInfo.Accuracy = 7f;
			s_WeaponInfo.BulletCap = 100f;
			s_WeaponInfo.RateOfFire = 3f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_G18;
			break;
		case "ak47":
			s_WeaponInfo.Name = "AK47";
			s_WeaponInfo.WpnInfo = "I AM AN AK47!\n I AM ASSAULT RIFLE!\n I KILL ZOMBIES WELL";
			s_WeaponInfo.Damage	= 40f;
			s_WeaponInfo.Accuracy = 60f;
			s_WeaponInfo.BulletCap = 30f;
			// The integer literal 15 converts implicitly; the other cases use float literals.
			s_WeaponInfo.RateOfFire = 15;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_AK47;
			break;
		case "famas":
			s_WeaponInfo.Name = "FAMAS";
			s_WeaponInfo.WpnInfo = "I AM A FAMAS!\n I AM A FAMAS ASSAULT RIFLE!\n I KILL ZOMBIES WELL FAMASLY";
			s_WeaponInfo.Damage	= 34f;
			s_WeaponInfo.Accuracy = 70f;
			s_WeaponInfo.BulletCap = 100f;
			s_WeaponInfo.RateOfFire = 60f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_FAMAS;
			break;
		case "m16":
			s_WeaponInfo.Name = "M16";
			s_WeaponInfo.WpnInfo = "I AM AN M16!\n I AM ASSAULT RIFLE!\n Not a TLA, that is MI6";
			s_WeaponInfo.Damage	= 16f;
			s_WeaponInfo.Accuracy = 20f;
			s_WeaponInfo.BulletCap = 40f;
			s_WeaponInfo.RateOfFire = 25f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_M16;			
			break;
		case "mk14":
			s_WeaponInfo.Name = "MK14";
			s_WeaponInfo.WpnInfo = "I AM AN MK14!\n I AM ASSAULT RIFLE TOO!\n I KILL ZOMBIES TOO d(^_^d)";
			s_WeaponInfo.Damage	= 10f;
			s_WeaponInfo.Accuracy = 60f;
			s_WeaponInfo.BulletCap = 60f;
			s_WeaponInfo.RateOfFire = 25f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_MK14;
			break;
		case "scar":
			s_WeaponInfo.Name = "SCAR";
			s_WeaponInfo.WpnInfo = "I AM SCAR!\n I AM ASSAULT RIFLE!\n Say hello to my little friend";
			s_WeaponInfo.Damage	= 17f;
			s_WeaponInfo.Accuracy = 70f;
			s_WeaponInfo.BulletCap = 20f;
			s_WeaponInfo.RateOfFire = 25f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_SCAR;
			break;
				
		//shotguns
		case "aa12":
			s_WeaponInfo.Name = "AA12";
			s_WeaponInfo.WpnInfo = "A shotgun of incredible power and speed";
			s_WeaponInfo.Damage	= 60f;
			s_WeaponInfo.Accuracy = 20f;
			s_WeaponInfo.BulletCap = 20f;
			s_WeaponInfo.RateOfFire = 30f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_AA12;
			break;
		case "benellim4":
			s_WeaponInfo.Name = "BenelliM4";
			s_WeaponInfo.WpnInfo = "Totally thought it was a bellini M4... mmm bellinis";
			s_WeaponInfo.Damage	= 50f;
			s_WeaponInfo.Accuracy = 25f;
			s_WeaponInfo.BulletCap = 10f;
			s_WeaponInfo.RateOfFire = 3f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_BenelliM4;
			break;
		case "fntactical":
			s_WeaponInfo.Name = "FNTactical";
			s_WeaponInfo.WpnInfo = "Takes the 'U' out if FUN";
			s_WeaponInfo.Damage	= 46f;
			s_WeaponInfo.Accuracy = 25f;
			s_WeaponInfo.BulletCap = 40f;
			s_WeaponInfo.RateOfFire = 5f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_FNTactical;
			break;
		// The key is spelled "remmington", so callers must use that spelling even though the enum
		// is eW_Remington.
		case "remmington":
			s_WeaponInfo.Name = "Remmington";
			s_WeaponInfo.WpnInfo = "a gentelman's shotgun";
			s_WeaponInfo.Damage	= 70f;
			s_WeaponInfo.Accuracy = 60f;
			s_WeaponInfo.BulletCap = 16f;
			s_WeaponInfo.RateOfFire = 5f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_Remington;
			break;
		case "spas15":
			s_WeaponInfo.Name = "Spas15";
			s_WeaponInfo.WpnInfo = "SPAS ATTACK!!";
			s_WeaponInfo.Damage	= 55f;
			s_WeaponInfo.Accuracy = 5f;
			s_WeaponInfo.BulletCap = 10f;
			s_WeaponInfo.RateOfFire = 3f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_Spas15;
			break;
		// ump45 uses the same damage, accuracy, capacity and rate of fire as spas15.
		case "ump45":
			s_WeaponInfo.Name = "UMP45";
			s_WeaponInfo.WpnInfo = "UMP-UMP-UMP!!";
			s_WeaponInfo.Damage	= 55f;
			s_WeaponInfo.Accuracy = 5f;
			s_WeaponInfo.BulletCap = 10f;
			s_WeaponInfo.RateOfFire = 3f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_UMP45;
			break;
		// Any unmatched name, including an empty string, still returns usable placeholder stats
		// tagged eW_None rather than raising an error.
		default:
			s_WeaponInfo.Name = "NO WEAPON CREATED";
			s_WeaponInfo.WpnInfo = "I AM A DEFAULT WEAPON";
			s_WeaponInfo.Damage	= 50f;
			s_WeaponInfo.Accuracy = 75f;
			s_WeaponInfo.BulletCap = 25f;
			s_WeaponInfo.RateOfFire = 2f;	
			s_WeaponInfo.WeaponEnum = eWeapons.eW_None;
			break;
		}
		// The returned value is the shared static field, filled in above.
		return s_WeaponInfo;
	}
}
