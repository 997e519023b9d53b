using UnityEngine;
using Xunit;

// the page menu, the map menu, the 3D menu and the menu visuals
public class MenuTests
{
	static SCR_Menu04_Controller Controller { get { return Play.Get<SCR_Menu04_Controller>("MenuController"); } }
	static SCR_Menu04_Page Page(eMenuPages page) { return Controller.m_Pages[(int)page]; }

	[Fact]
	public void PageMenuStartsOnTheMainPageAndLiftingAFingerFromAPressedButtonSwitchesPage()
	{
		Play.Load("MainMenu", 1024, 768, RuntimePlatform.IPhonePlayer);
		Play.Frames(1);
		Assert.Equal(6, Controller.TexIndex);
		Assert.True(Page(eMenuPages.eMP_Main).gameObject.active);
		Assert.False(Page(eMenuPages.eMP_LevelSelect).gameObject.active);
		Assert.Same(Page(eMenuPages.eMP_Main).m_Backgrounds[6], Page(eMenuPages.eMP_Main).guiTexture.texture);

		SCR_Menu04_Button play = Page(eMenuPages.eMP_Main).m_Buttons[0];
		Engine.SetTouches(new Vector2(508, 447));
		Play.Frames(2);
		Assert.True(play.guiTexture.enabled);
		Assert.True(Page(eMenuPages.eMP_Main).gameObject.active);
		Engine.SetTouches();
		Play.Frames(2);
		Assert.True(Page(eMenuPages.eMP_LevelSelect).gameObject.active);
		Assert.False(Page(eMenuPages.eMP_Main).gameObject.active);
		Assert.Equal("MainMenu", Engine.LoadedScene);
	}

	[Fact]
	public void EveryPagePlacesItsButtonsOnTheScreen()
	{
		Play.Load("MainMenu", 960, 640);
		Play.Frames(1);
		Assert.Equal(4, Controller.TexIndex);
		for (int page = 0; page < Controller.m_Pages.Length; page++)
		{
			Controller.SwitchPage(page);
			foreach (SCR_Menu04_Button button in Controller.m_Pages[page].m_Buttons)
			{
				Rect r = button.m_ButtonRect;
				Assert.True(r.width > 0 && r.height > 0 && r.x >= 0 && r.x + r.width <= 960 && r.y >= 0 && r.y + r.height <= 640, button.name);
				Assert.Equal(r.x, button.guiTexture.pixelInset.x);
			}
		}
	}

	[Fact]
	public void LevelSelectChangesZonesWithTheArrowsAndSavesTheLevelItStarts()
	{
		Play.Load("MainMenu");
		Play.Frames(1);
		Controller.SwitchPage((int)eMenuPages.eMP_LevelSelect);
		SCR_Menu04_Page_LevelSelect select = Page(eMenuPages.eMP_LevelSelect).GetComponent<SCR_Menu04_Page_LevelSelect>();
		Assert.True(select.m_Zones[0].active);
		Play.Key(KeyCode.RightArrow);
		Assert.True(select.m_Zones[1].active);
		Assert.False(select.m_Zones[0].active);
		Assert.Same(select.m_Backgrounds[1], select.guiTexture.texture);
		Play.Key(KeyCode.LeftArrow);
		Play.Key(KeyCode.LeftArrow);
		Assert.True(select.m_Zones[2].active);

		Play.Click(0.473f * 1024 + 50, 0.39f * 768 + 50);
		Assert.Equal(11, PlayerPrefs.GetInt("currentlevel"));
		Assert.Equal("LoadingScene", Engine.LoadedScene);
	}

	[Fact]
	public void DifficultyCyclesThroughThreeOverlaysAndCastCardsWrapOverFour()
	{
		Play.Load("MainMenu");
		Play.Frames(1);
		Controller.SwitchPage((int)eMenuPages.eMP_Options);
		SCR_Menu04_Button_Difficulty difficulty = (SCR_Menu04_Button_Difficulty)Page(eMenuPages.eMP_Options).m_Buttons[1];
		Play.Click(100, 50);
		Assert.Same(difficulty.m_Overlay[1], difficulty.guiTexture.texture);
		Play.Click(100, 50);
		Play.Click(100, 50);
		Assert.Same(difficulty.m_Overlay[0], difficulty.guiTexture.texture);

		Controller.SwitchPage((int)eMenuPages.eMP_Cast);
		SCR_Menu04_CardOverlay cards = Page(eMenuPages.eMP_Cast).GetComponent<SCR_Menu04_Page_Cast>().m_Overlay;
		Assert.Same(cards.m_Textures768[0], cards.guiTexture.texture);
		Play.Click(285, 45);
		Assert.Same(cards.m_Textures768[3], cards.guiTexture.texture);
		Play.Click(733, 45);
		Play.Click(733, 45);
		Assert.Same(cards.m_Textures768[1], cards.guiTexture.texture);
	}

	[Fact]
	public void TrailerOpensTheAddressOnTheDesktopAndTheVideoPlugInOnIOS()
	{
		Play.Load("MainMenu");
		Play.Frames(1);
		Play.Click(700, 350);
		Assert.Contains("OpenURL http://game-studio.example/toxin/", Engine.Output);
		Play.Load("MainMenu", 1024, 768, RuntimePlatform.IPhonePlayer);
		Play.Frames(1);
		Play.Click(700, 350);
		Assert.Contains("IOSVideoPlayerBinding would play trailer.mp4", Engine.Output);
	}

	[Fact]
	public void InvertToggleSwitchesItsOverlayInThePauseMenu()
	{
		Play.Load("Level003_new");
		Play.Frames(1);
		Play.Key(KeyCode.Escape);
		SCR_Menu04_Button_InvertToggle invert = Play.Get<SCR_Menu04_Button_InvertToggle>("Button_Invert");
		Play.Click(0.0566f * 1024 + 20, 0.1367f * 768 + 10);
		Assert.Same(invert.m_Overlay[0], invert.guiTexture.texture);
		Play.Click(0.0566f * 1024 + 20, 0.1367f * 768 + 10);
		Assert.Same(invert.m_Overlay[1], invert.guiTexture.texture);
	}

	[Fact]
	public void MapMenuLevelButtonOpensItsSubmenuInMenuModeAndPlayStartsTheLevel()
	{
		Play.Load("Menu02");
		Play.Frames(1);
		Assert.NotNull(GameObject.Find("PlayerInventory"));
		SCR_MenuController controller = Play.Get<SCR_MenuController>("Main Camera");
		SCR_Menu02_LevelSubmenu submenu = Play.Get<SCR_Menu02_LevelSubmenu>("LevelSubmenu");
		Assert.False(submenu.gameObject.active);

		Engine.SetMouse(312, 218);
		Play.Frames(2);
		Assert.True(submenu.gameObject.active);
		Assert.True(controller.m_InMenu);
		Assert.False(controller.m_Buttons[0].transform.GetChild(0).collider.enabled);
		Assert.Equal("Level 05", submenu.m_NameMesh.text);
		Assert.Equal("this is \n Level 05 \n description!", submenu.m_DescriptionMesh.text);
		Assert.Same(submenu.m_Descriptions.m_LevelPictures[5], submenu.m_LevelPicture.renderer.material.mainTexture);

		Engine.SetMouse(724, 278);
		Play.Frames(2);
		Assert.Equal(0, PlayerPrefs.GetInt("Level01_Finished", -1));
		Assert.Equal(5, PlayerPrefs.GetInt("currentlevel"));
		Assert.Equal("LoadingScene", Engine.LoadedScene);
	}

	[Fact]
	public void MapMenuExitClosesTheSubmenuSpaceTogglesMenuModeAndArchiveSlidesTheCamera()
	{
		Play.Load("Menu02");
		Play.Frames(1);
		SCR_MenuController controller = Play.Get<SCR_MenuController>("Main Camera");
		Engine.SetMouse(312, 384);
		Play.Frames(2);
		Assert.True(Play.Find("LevelSubmenu").active);
		Engine.SetMouse(724, 490);
		Play.Frames(2);
		Assert.False(Play.Find("LevelSubmenu").active);
		Assert.False(controller.m_InMenu);
		Assert.True(controller.m_Buttons[1].transform.GetChild(0).collider.enabled);

		Engine.SetMouse(0, 0);
		Play.Key(KeyCode.Space);
		Assert.True(controller.m_InMenu);
		Play.Key(KeyCode.Space);
		Assert.False(controller.m_InMenu);

		Engine.SetMouse(312, 550);
		Play.Frames(1);
		Engine.SetMouse(0, 0);
		Play.Seconds(1.5f);
		Assert.Equal(-100, controller.transform.position.z, 0);
		Engine.SetMouse(312, 550);
		Play.Frames(1);
		Engine.SetMouse(0, 0);
		Play.Seconds(1.5f);
		Assert.Equal(0, controller.transform.position.z, 0);

		// a collider at the root, under the mouse and then a finger, is no button
		GameObject ground = new GameObject("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		ground.transform.position = new Vector3(0, -5, 0);
		Play.Frames(1);
		Engine.SetTouches(new Vector2(0, 0));
		Play.Frames(1);
		Engine.SetTouches();
		Assert.DoesNotContain(Engine.Output, line => line.StartsWith("Exception"));
	}

	[Fact]
	public void NewGameShowsTheConfirmBoxThatCancelClosesAndConfirmStartsLevelThree()
	{
		Play.Load("Menu3D");
		Play.Frames(1);
		SCR_MainMenuNavigator navigator = Play.Get<SCR_MainMenuNavigator>("MenuNavigator");
		Assert.False(Play.Find("NewGameConfirm").active);
		Play.Click(512, 583);
		Assert.False(navigator.m_InMenu);
		Play.Click(512, 384);
		Assert.True(Play.Find("NewGameConfirm").active);
		Assert.True(navigator.m_InMenu);
		Play.Key(KeyCode.Space);
		Assert.False(Play.Find("NewGameConfirm").active);
		Assert.False(navigator.m_InMenu);

		Play.Click(512, 384);
		Play.Click(462, 409);
		Assert.False(Play.Find("NewGameConfirm").active);
		Play.Click(512, 384);
		Play.Click(662, 409);
		Assert.Equal(3, PlayerPrefs.GetInt("currentlevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level05_Finished", -1));
		Assert.Equal("LoadingScene", Engine.LoadedScene);
	}

	[Fact]
	public void MenuCircleTurnsAndPulsesWithinItsBoundsAndTheBackgroundFillsTheScreenOrItsMiddle()
	{
		Play.Load("MainMenu");
		Play.Get<SCR_MenuBackground>("MenuBackground").m_FullScreen = false;
		Transform circle = Play.Find("MenuCircle").transform;
		float min = 1, max = 1;
		for (int i = 0; i < 300; i++)
		{
			Play.Frames(1);
			min = Mathf.Min(min, circle.localScale.x);
			max = Mathf.Max(max, circle.localScale.x);
		}
		Assert.True(min < 0.5f && max > 1.5f && min > -1.2f && max < 3.2f, min + " " + max);
		Assert.NotEqual(1f, circle.rotation.w, 3);
		Assert.Equal(new Rect(256, 192, 512, 384).ToString(), Play.Get<GUITexture>("MenuBackground").pixelInset.ToString());
	}
}
