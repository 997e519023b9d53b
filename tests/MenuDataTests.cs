using UnityEngine;
using Xunit;

// the loading screen, the level descriptions and the weapon stats
public class MenuDataTests
{
	[Fact]
	public void FirstStartMakesTheAdManagerWaitsFiveSecondsThenLoadsTheMainMenu()
	{
		Play.Load("LoadingScene");
		Play.Frames(1);
		Assert.NotNull(GameObject.Find("MAN_AdManager"));
		Play.Seconds(4.8f);
		Assert.Equal("LoadingScene", Engine.LoadedScene);
		Play.Seconds(0.3f);
		Assert.Equal("MainMenu", Engine.LoadedScene);
		Assert.NotNull(GameObject.Find("MAN_AdManager"));
	}

	[Theory]
	[InlineData(-1, "MainMenu")]
	[InlineData(3, "Level003_new")]
	[InlineData(7, "Level007")]
	[InlineData(12, "Level012")]
	public void LaterStartsLoadTheSavedLevel(int level, string scene)
	{
		Play.Load("LoadingScene");
		Play.Seconds(5.2f);
		PlayerPrefs.SetInt("currentlevel", level);
		Application.LoadLevel("LoadingScene");
		Play.Frames(3);
		Assert.Equal(scene, Engine.LoadedScene);
	}

	[Fact]
	public void TheLoadingTextureFollowsTheScreenSize()
	{
		Play.Load("LoadingScene", 480, 320);
		Play.Frames(1);
		SCR_LoadingScreen screen = Play.Get<SCR_LoadingScreen>("LoadingScreen");
		Assert.Same(screen.m_Splashes[2], screen.guiTexture.texture);
	}

	[Fact]
	public void LevelDescriptionsGiveTextAndPictureAndEntryZeroOutOfRange()
	{
		Play.Load("Menu02");
		SCR_LevelDescriptions descriptions = Play.Get<SCR_LevelDescriptions>("LevelDescriptions");
		Assert.Equal("this is \n Level 05 \n description!", descriptions.GetDescription(5));
		Assert.Same(descriptions.m_LevelPictures[5], descriptions.GetPicture(5));
		Assert.Equal(descriptions.GetDescription(0), descriptions.GetDescription(30));
		Assert.Equal(descriptions.GetDescription(0), descriptions.GetDescription(-1));
		Assert.Same(descriptions.m_LevelPictures[0], descriptions.GetPicture(-2));
	}

	[Fact]
	public void WeaponStatsByNameInAnyCaseAndTheDefaultForAnUnknownName()
	{
		WeaponInfo ak = SCR_WeaponStats.GetWeaponInfo("AK47");
		Assert.Equal(40f, ak.Damage);
		Assert.Equal(30f, ak.BulletCap);
		Assert.Equal(15f, ak.RateOfFire);
		Assert.Equal(eWeapons.eW_AK47, ak.WeaponEnum);
		Assert.Equal(eWeapons.eW_Beretta, SCR_WeaponStats.GetWeaponInfo("bErEtTa").WeaponEnum);
		WeaponInfo none = SCR_WeaponStats.GetWeaponInfo("slingshot");
		Assert.Equal(eWeapons.eW_None, none.WeaponEnum);
		Assert.Equal(50f, none.Damage);
	}
}
