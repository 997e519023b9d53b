using UnityEngine;

public class SCR_WeaponStats : MonoBehaviour
{
	
	
	public static WeaponInfo 		test;
	
	//amount of ammo remaining for that weapon
	static System.Collections.Generic.Dictionary<string,int> ac;
	
	
	public static WeaponInfo GetWeaponInfo(string name)
	{
		name = name.ToLower();
				
		switch(name)
		{
		case "beretta":
			test.Name = "Beretta";
			test.WpnInfo = "I AM A BERETTA!\n I AM A SMALL PISTOL!\n I DO LITTLE DAMAGE";
			test.Damage	= 10f;
			test.Accuracy = 90f;
			test.BulletCap = 20f;
			test.RateOfFire = 3f;
			test.WeaponEnum = eWeapons.eW_Beretta;
			break;
		case "browning":
			test.Name = "Browning";
			test.WpnInfo = "I AM A BROWNING!\n I AM A BROWN PISTOL!\n I DO BROWN DAMAGE";
			test.Damage	= 50f;
			test.Accuracy = 40f;
			test.BulletCap = 70f;
			test.RateOfFire = 5f;
			test.WeaponEnum = eWeapons.eW_Browning;
			break;
		case "coltpython":
			test.Name = "ColtPython";
			test.WpnInfo = "I AM A Colt Python!\n I AM A SNAKE PISTOL!\n I DO SNAKE DAMAGE";
			test.Damage	= 10f;
			test.Accuracy = 90f;
			test.BulletCap = 20f;
			test.RateOfFire = 3f;	
			test.WeaponEnum = eWeapons.eW_ColtPython;
			break;
		case "colt45":
			test.Name = "Colt45";
			test.WpnInfo = "I AM A Colt45!\n I AM A 45 PISTOL!\n I DO 45 DAMAGE";
			test.Damage	= 90f;
			test.Accuracy = 67f;
			test.BulletCap = 20f;
			test.RateOfFire = 1f;	
			test.WeaponEnum = eWeapons.eW_Colt45;
			break;
		case "g18":
			test.Name = "G18";
			test.WpnInfo = "I AM A G18!\n I AM 3 times better than A G6 PISTOL!\n I DO musical DAMAGE";
			test.Damage	= 40f;
			test.Accuracy = 7f;
			test.BulletCap = 100f;
			test.RateOfFire = 3f;	
			test.WeaponEnum = eWeapons.eW_G18;
			break;
		case "ak47":
			test.Name = "AK47";
			test.WpnInfo = "I AM AN AK47!\n I AM ASSAULT RIFLE!\n I KILL ZOMBIES WELL";
			test.Damage	= 40f;
			test.Accuracy = 60f;
			test.BulletCap = 30f;
			test.RateOfFire = 15;	
			test.WeaponEnum = eWeapons.eW_AK47;
			break;
		case "famas":
			test.Name = "FAMAS";
			test.WpnInfo = "I AM A FAMAS!\n I AM A FAMAS ASSAULT RIFLE!\n I KILL ZOMBIES WELL FAMASLY";
			test.Damage	= 34f;
			test.Accuracy = 70f;
			test.BulletCap = 100f;
			test.RateOfFire = 60f;	
			test.WeaponEnum = eWeapons.eW_FAMAS;
			break;
		case "m16":
			test.Name = "M16";
			test.WpnInfo = "I AM AN M16!\n I AM ASSAULT RIFLE!\n Not a TLA, that is MI6";
			test.Damage	= 16f;
			test.Accuracy = 20f;
			test.BulletCap = 40f;
			test.RateOfFire = 25f;	
			test.WeaponEnum = eWeapons.eW_M16;			
			break;
		case "mk14":
			test.Name = "MK14";
			test.WpnInfo = "I AM AN MK14!\n I AM ASSAULT RIFLE TOO!\n I KILL ZOMBIES TOO d(^_^d)";
			test.Damage	= 10f;
			test.Accuracy = 60f;
			test.BulletCap = 60f;
			test.RateOfFire = 25f;	
			test.WeaponEnum = eWeapons.eW_MK14;
			break;
		case "scar":
			test.Name = "SCAR";
			test.WpnInfo = "I AM SCAR!\n I AM ASSAULT RIFLE!\n Say hello to my little friend";
			test.Damage	= 17f;
			test.Accuracy = 70f;
			test.BulletCap = 20f;
			test.RateOfFire = 25f;	
			test.WeaponEnum = eWeapons.eW_SCAR;
			break;
				
		//shotguns
		case "aa12":
			test.Name = "AA12";
			test.WpnInfo = "A shotgun of incredible power and speed";
			test.Damage	= 60f;
			test.Accuracy = 20f;
			test.BulletCap = 20f;
			test.RateOfFire = 30f;	
			test.WeaponEnum = eWeapons.eW_AA12;
			break;
		case "benellim4":
			test.Name = "BenelliM4";
			test.WpnInfo = "Totally thought it was a bellini M4... mmm bellinis";
			test.Damage	= 50f;
			test.Accuracy = 25f;
			test.BulletCap = 10f;
			test.RateOfFire = 3f;	
			test.WeaponEnum = eWeapons.eW_BenelliM4;
			break;
		case "fntactical":
			test.Name = "FNTactical";
			test.WpnInfo = "Takes the 'U' out if FUN";
			test.Damage	= 46f;
			test.Accuracy = 25f;
			test.BulletCap = 40f;
			test.RateOfFire = 5f;	
			test.WeaponEnum = eWeapons.eW_FNTactical;
			break;
		case "remmington":
			test.Name = "Remmington";
			test.WpnInfo = "a gentelman's shotgun";
			test.Damage	= 70f;
			test.Accuracy = 60f;
			test.BulletCap = 16f;
			test.RateOfFire = 5f;	
			test.WeaponEnum = eWeapons.eW_Remington;
			break;
		case "spas15":
			test.Name = "Spas15";
			test.WpnInfo = "SPAS ATTACK!!";
			test.Damage	= 55f;
			test.Accuracy = 5f;
			test.BulletCap = 10f;
			test.RateOfFire = 3f;	
			test.WeaponEnum = eWeapons.eW_Spas15;
			break;
		case "ump45":
			test.Name = "UMP45";
			test.WpnInfo = "UMP-UMP-UMP!!";
			test.Damage	= 55f;
			test.Accuracy = 5f;
			test.BulletCap = 10f;
			test.RateOfFire = 3f;	
			test.WeaponEnum = eWeapons.eW_UMP45;
			break;
		default:
			test.Name = "NO WEAPON CREATED";
			test.WpnInfo = "I AM A DEFAULT WEAPON";
			test.Damage	= 50f;
			test.Accuracy = 75f;
			test.BulletCap = 25f;
			test.RateOfFire = 2f;	
			test.WeaponEnum = eWeapons.eW_None;
			break;
		}
		return test;
	}
}
