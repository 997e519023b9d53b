/*
 * Loads the Level003_new scene at 1024×768 on a chosen platform and checks the level's
 * player-facing parts by setting input through Engine, stepping frames and reading component
 * state, PlayerPrefs, Engine.Sounds and Engine.Output. LoadLevel is the entry point shared with
 * EnemyTests: unless asked for enemies, it destroys Enemy_A, Enemy_Flyer and Enemy_B, then runs
 * one frame before a test reads anything. Player and Weapon look up the player on each read, so
 * they stay valid after a reload. Walk moves the player to a floor point and runs one frame, so
 * trigger zones at that spot can react.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// a level (player, weapons, HUD, pickups, door, numpad, end splash, audio), without its enemies unless a test needs them
public class LevelTests
{
	public static SCR_PlayerStats Player { get { return Play.Get<SCR_PlayerStats>("Player"); } }
	public static SCR_Weapon_Base Weapon { get { return Player.GetCurrentWeapon(); } }

	public static void LoadLevel(bool enemies = false, RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Play.Load("Level003_new", 1024, 768, platform);
		if (!enemies) foreach (string name in new[] { "Enemy_A", "Enemy_Flyer", "Enemy_B" }) Object.Destroy(Play.Find(name));
		Play.Frames(1);
	}

	/// <summary>
	/// y = 1 is the player's standing height; the level's start is (-20, 1, 0).
	/// </summary>
	public static void Walk(float x, float z) { Player.transform.position = new Vector3(x, 1, z); Play.Frames(1); }

	[Fact]
	public void LevelPlacesThePlayerWithCoinsAndEscapePOrThePauseButtonPausesAndResumes()
	{
		LoadLevel(true);
		Assert.Equal(new Vector3(-20, 1, 0), Player.transform.position);
		Assert.Equal(25, Player.GetMoney());
		Assert.False(Play.Find("PauseMenu").active);

		Play.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.Find("GUI_Hud").active);
		Assert.True(Play.Find("PauseMenu").active);
		Assert.True(Play.Get<SCR_PlayerControl>("Player").m_Paused);
		Engine.SetAxis("VerticalPC", 1);
		Vector3 enemy = Play.Find("Enemy_A").transform.position;
		// With time scale 0, twenty frames of full forward input must give no move and leave
		// Enemy_A exactly where it was.
		Play.Frames(20);
		Assert.Equal(Vector3.zero, SCR_InputManager.Instance().GetMove());
		Assert.Equal(enemy, Play.Find("Enemy_A").transform.position);
		Engine.SetAxis("VerticalPC", 0);
		Play.Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Find("GUI_Hud").active);
		Assert.False(Play.Find("PauseMenu").active);

		Play.Key(KeyCode.P);
		Assert.Equal(0, Time.timeScale);
		// A click at (905, 125) in the 1024×768 screen resumes the game and hides the pause menu.
		Play.Click(905, 125);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Find("PauseMenu").active);

		LoadLevel(false, RuntimePlatform.IPhonePlayer);
		// On iPhone, a touch near the top-right corner held for three frames pauses the game.
		Engine.SetTouches(new Vector2(970, 720));
		Play.Frames(3);
		Assert.Equal(0, Time.timeScale);
		Engine.SetTouches();
		Play.Frames(1);
		// Lifting the finger leaves the game paused, so the press toggles the pause once and the
		// release does not toggle it back.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DesktopAxesAndMouseMoveAndTurnThePlayer()
	{
		LoadLevel();
		Engine.SetAxis("VerticalPC", 1);
		Play.Seconds(1);
		// One second at full forward axis carries the player from x = -20 past -15 along its
		// starting +x facing.
		Assert.True(Player.transform.position.x > -15);
		Engine.SetAxis("VerticalPC", 0);
		Engine.SetAxis("Mouse X", 1);
		Play.Frames(10);
		Assert.True(Vector3.Angle(new Vector3(1, 0, 0), Player.transform.forward) > 10);

		// a gamepad's sticks tilted part way
		Engine.SetJoysticks("Gamepad");
		Engine.SetAxis("Ctlr_leftY", 0.5f);
		Engine.SetAxis("Ctlr_rightX", 0.5f);
		// With a joystick connected, the input manager reads the Ctlr_ axes at call time, so a
		// half tilt shows up without stepping a frame.
		Assert.Equal(0.5f, SCR_InputManager.Instance().GetMove().z);
		Assert.Equal(0.5f, SCR_InputManager.Instance().GetLook().x);
	}

	[Fact]
	public void TouchSchemesMoveWithTheJoystickAndTurnWithADragOnTheRight()
	{
		LoadLevel(false, RuntimePlatform.Android);
		Assert.Equal(eControlSchemes.eCS_Android, SCR_InputManager.Instance().m_controlScheme);
		// A touch held in the lower left for one second acts as the move joystick.
		Engine.SetTouches(new Vector2(120, 200));
		Play.Seconds(1);
		Engine.SetTouches();
		Assert.True(Player.transform.position.x > -18);
		Engine.SetTouches(new Vector2(700, 300));
		Play.Frames(1);
		// The touch moves 20 px right across one frame, on the right side of the screen, which
		// turns the player away from +x.
		Engine.SetTouches(new Vector2(720, 300));
		Play.Frames(1);
		Assert.True(Vector3.Angle(new Vector3(1, 0, 0), Player.transform.forward) > 10);
	}

	[Fact]
	public void FireReloadGrenadeAndSwitchReachTheWeaponAndTheStats()
	{
		LoadLevel();
		Engine.SetMouseButton(0, true);
		Play.Seconds(1);
		Engine.SetMouseButton(0, false);
		// One second of held fire spends 3 or 4 of the 20 rounds; the range allows for how shot
		// times fall against frame boundaries.
		Assert.InRange(Weapon.m_AmmoInClip, 16, 17);
		Play.Key(KeyCode.R);
		Play.Seconds(1.1f);
		Assert.Equal(20, Weapon.m_AmmoInClip);
		// Reloading takes from the bag only what the clip lacks: 40 less 3 or 4 gives 36 or 37.
		Assert.InRange(Weapon.m_AmmoInBag, 36, 37);

		// A click with 1 as the third argument throws a grenade, which flies along +x.
		Play.Click(0, 0, 1);
		Rigidbody grenade = Play.Find("Grenade(Clone)").rigidbody;
		Assert.True(grenade.velocity.x > 0);
		Play.Seconds(2.1f);
		// The grenade goes off near the thrower, so its blast hurts the player too.
		Assert.True(Player.m_CurrentHealth < 100);

		Walk(-14, 6);
		// The ak47 pickup at (-14, 6) gives a second weapon; key 1 then makes it current, shows it
		// on the HUD and hides the first weapon.
		Walk(-20, 0);
		Play.Key(KeyCode.Alpha1);
		Assert.Equal("ak47", Weapon.m_WeaponName);
		Assert.Same(Play.Find("WeaponHolder").transform, Weapon.transform.parent);
		Assert.Equal("ak47", Play.Get<SCR_HUD>("GUI_Hud").m_WeaponName.text);
		Assert.Same(Weapon.m_Silhouette, Play.Get<SCR_HUD>("GUI_Hud").m_Silhouette.texture);
		Assert.False(Player.m_Weapons[0].gameObject.active);
		// the switch-ammo key
		Engine.SetKey(KeyCode.Alpha2, true);
		Play.Frames(1);
		Assert.Equal(false, Play.Field(Play.Get<SCR_PlayerControl>("Player"), "canSwitchAmmo"));
	}

	[Fact]
	public void FiringAtTheStatsRateEmptiesTheClipLeavesDecalsInTurnAndReloadsFromTheBag()
	{
		LoadLevel();
		Assert.Equal(20, Weapon.m_AmmoInClip);
		Assert.False(Weapon.HasTarget());
		Engine.SetMouseButton(0, true);
		Play.Seconds(2);
		// Two seconds of fire spend 6 or 7 rounds, the same rate as above.
		Assert.InRange(Weapon.m_AmmoInClip, 13, 14);

		Transform door = Play.Find("DoorPart").transform;
		// m_Decals is read by field name; 6 or 7 hits leave only 5 decals, so the decals are
		// reused in turn.
		SCR_HitObject[] decals = (SCR_HitObject[])Play.Field(SCR_DecalManager.Instance(), "m_Decals");
		Assert.Equal(5, decals.Length);
		foreach (SCR_HitObject decal in decals)
		{
			Assert.Same(door, decal.transform.parent);
			// The door part's near face is at x = -0.25, and each decal faces -x, back toward the
			// shooter.
			Assert.Equal(-0.25f, decal.transform.position.x, 2);
			Assert.True(Vector3.Angle(decal.transform.forward, new Vector3(-1, 0, 0)) < 1);
			Assert.Contains(decal.renderer.material.mainTexture, decal.m_Textures);
		}
		Play.Seconds(4.6f);
		Engine.SetMouseButton(0, false);
		// By 6.6 s of held fire the 20-round clip is empty.
		Assert.Equal(0, Weapon.m_AmmoInClip);
		Play.Seconds(1.1f);
		Assert.Equal(20, Weapon.m_AmmoInClip);
		// Without pressing R, the empty clip reloads within 1.1 s: 20 moves from the bag of 40,
		// leaving 20.
		Assert.Equal(20, Weapon.m_AmmoInBag);

		// a decal manager made when the scene has none
		Object.Destroy(Play.Find("MAN_DecalManager"));
		Engine.SetMouseButton(0, true);
		Play.Seconds(1);
		Assert.InRange(Weapon.m_AmmoInClip, 16, 17);
		// Engine.Output holds the lines printed for exceptions thrown in messages and coroutines,
		// so firing with no decal manager must not cause any.
		Assert.DoesNotContain(Engine.Output, line => line.StartsWith("Exception"));
	}

	[Fact]
	public void DamageScoreKillsMoneyAndAmmoReachTheStatsAndTheHUD()
	{
		LoadLevel();
		SCR_HUD hud = Play.Get<SCR_HUD>("GUI_Hud");
		Player.KilledEnemy();
		Player.KilledEnemy();
		Assert.Equal(2, Player.GetMultiplier());
		Player.ModifyScore(30);
		Assert.Equal("30", hud.m_ScoreAmount.text);
		// The total shows 30, and the indicator shows the change with a plus sign.
		Assert.Equal("+30", hud.m_ScoreIndicator.text);
		Player.ModifyHealth(-10);
		Assert.Equal(90, Player.m_CurrentHealth);
		Assert.True(hud.m_Blood.enabled);
		// Taking damage turns on the blood overlay and resets the multiplier to 1; the overlay is
		// off again a second later.
		Assert.Equal(1, Player.GetMultiplier());
		Play.Seconds(1);
		Assert.False(hud.m_Blood.enabled);
		Player.ModifyMoney(-5);
		Assert.Equal(20, Player.GetMoney());
		Player.SwitchAmmo(eAmmoTypes.eAT_Toxic);
		// SwitchAmmo passes the ammo type on to the current weapon's m_AmmoType.
		Assert.Equal(eAmmoTypes.eAT_Toxic, Play.Field(Weapon, "m_AmmoType"));

		Player.ModifyHealth(-100);
		Play.Frames(2);
		SCR_EndLevelSplash splash = Play.Get<SCR_EndLevelSplash>("EndLevelSplash");
		Assert.True(splash.gameObject.active);
		// Damage beyond the 90 health left kills the player: within two frames the end splash is
		// shown with loss background 6, and control is taken away.
		Assert.Same(splash.m_LossBackground[6], splash.guiTexture.texture);
		Assert.False(Play.Get<SCR_PlayerControl>("Player").m_CanControl);
	}

	[Fact]
	public void InventoryLastsAcrossScenesAndGivesThePlayerItsWeapons()
	{
		Play.Load("Menu02");
		Play.Frames(2);
		SCR_PlayerInventory inventory = Play.Get<SCR_PlayerInventory>("PlayerInventory");
		// The menu scene's PlayerInventory starts with only the beretta.
		Assert.Equal(new[] { eWeapons.eW_Beretta }, inventory.GetWeapons());
		inventory.SetWeapons(new[] { eWeapons.eW_AK47, eWeapons.eW_Beretta });
		Application.LoadLevel("Level003_new");
		// Application.LoadLevel only records the level; the load happens at the end of the next
		// frame stepped.
		Play.Frames(2);
		Assert.Equal("Level003_new", Engine.LoadedScene);
		// The same inventory object survives the scene load and gives the player its weapons in
		// the order set.
		Assert.Same(inventory, Play.Get<SCR_PlayerInventory>("PlayerInventory"));
		Assert.Equal(2, Player.m_Weapons.Length);
		Assert.Equal("ak47", Weapon.m_WeaponName);
		Assert.Equal("beretta", Player.m_Weapons[1].m_WeaponName);
		// Exactly one beretta clone is in the new scene.
		Assert.Single(Engine.FindAll("WPN_beretta(Clone)"));
	}

	[Fact]
	public void PickupsFillTheBagsHealAddWeaponsAndShowTheirIndicatorForItsLifetime()
	{
		LoadLevel();
		Walk(-14, 6);
		Assert.Equal(2, Player.m_Weapons.Length);
		Assert.Equal("WPN_ak47(Clone)", Player.m_Weapons[1].name);
		Assert.Equal("ak47", Play.Find("TextIndicator(Clone)").guiText.text);
		Play.Seconds(2.1f);
		// The weapon's indicator names it and is gone 2.1 s later, so its lifetime is no longer
		// than that.
		Assert.Null(GameObject.Find("TextIndicator(Clone)"));

		Walk(-20, 6);
		// The ammo pickup at (-20, 6) adds 30 to the first weapon's bag of 40 and 10 to the
		// second's.
		Assert.Equal(40 + 30, Player.m_Weapons[0].m_AmmoInBag);
		Assert.Equal(40 + 10, Player.m_Weapons[1].m_AmmoInBag);
		Assert.Equal("+30 Ammo!", Play.Find("TextIndicator(Clone)").guiText.text);
		Assert.True(Play.Find("TextIndicator(Clone)").transform.GetChild(0).gameObject.active);
		// The pickup itself is removed once used.
		Assert.Null(GameObject.Find("Pickup_Ammo"));

		Walk(-20, -6);
		// The health pickup at (-20, -6) heals 25 on top of the starting 100, going past 100.
		Assert.Equal(125, Player.m_CurrentHealth);
	}

	[Fact]
	public void AWeaponAlreadyHeldGivesTenAmmoAndTheVendingMachinesSellHealthUntilTheMoneyRunsOut()
	{
		LoadLevel();
		Walk(-14, 12);
		Assert.Single(Player.m_Weapons);
		// A pickup for a weapon already held adds no weapon and puts 10 in its bag, taking it from
		// 40 to 50.
		Assert.Equal(50, Player.m_Weapons[0].m_AmmoInBag);

		Play.Seconds(2.1f);
		Walk(-26, -12);
		// One purchase costs 5 money and gives 10 health.
		Assert.Equal(110, Player.m_CurrentHealth);
		Assert.Equal(20, Player.GetMoney());
		Assert.Equal("+10 health!", Play.Find("TextIndicator(Clone)").guiText.text);
		// Five more machines stand 4 units apart up to x = -6. 25 money buys five purchases,
		// reaching health 150 and money 0. The sixth machine sells nothing, so it stays active,
		// while a machine that sold is turned off.
		for (int i = 1; i < 6; i++) Walk(-26 + 4 * i, -12);
		Play.Frames(1);
		Assert.Equal(150, Player.m_CurrentHealth);
		Assert.Equal(0, Player.GetMoney());
		List<GameObject> machines = Engine.FindAll("VendingTrigger");
		Assert.False(machines[4].active);
		Assert.True(machines[5].active);
		// short of the cost, the machine takes nothing
		Player.ModifyMoney(3);
		// Stepping away first makes the next walk onto the machine a new trigger entry.
		Walk(-20, 0);
		Walk(-6, -12);
		Assert.Equal(3, Player.GetMoney());
	}

	[Fact]
	public void DoorOpensForThePlayerShowsTheRoomBeyondAndHidesTheOneBehindOnceShut()
	{
		LoadLevel();
		Transform part = Play.Find("DoorPart").transform;
		Assert.False(Play.Find("RoomB").active);
		Walk(-1.5f, 0);
		// RoomB becomes visible as soon as the player stands in the doorway.
		Assert.True(Play.Find("RoomB").active);
		Play.Seconds(1.2f);
		Assert.True(part.position.y >= 4);
		Walk(1.5f, 0);
		Walk(5, 0);
		Play.Seconds(1.2f);
		Assert.True(part.position.y <= 1);
		// Once the player has passed to x = 5 and the door has closed below y = 1, RoomA, now
		// behind, is hidden.
		Assert.False(Play.Find("RoomA").active);
		Assert.True(Play.Find("RoomB").active);
	}

	static void Digit(int digit)
	{
		// The keys form a 3×3 grid 100 px apart, with 1 at (412, 384). Digit 5 gives column
		// (5-1)%3 = 1 and row (5-1)/3 = 1, so it is clicked at (512, 284); higher digits sit lower
		// on the screen.
		Play.Click(412 + 100 * ((digit - 1) % 3), 384 - 100 * ((digit - 1) / 3));
	}

	[Fact]
	public void NumpadMarksDigitsClosesWhenOutOfTriesAndTheRightCodeEndsTheLevel()
	{
		LoadLevel();
		Walk(25, 0);
		Play.Frames(1);
		// After walking to (25, 0), backslash opens the numpad and stops time.
		Play.Key(KeyCode.Backslash);
		SCR_Puzzle_Numpad numpad = Play.Get<SCR_Puzzle_Numpad>("Puzzle_Numpad");
		Assert.True(numpad.gameObject.active);
		Assert.Equal(0, Time.timeScale);
		int[] answer = (int[])Play.Field(numpad, "AnswerValues");
		int wrong = 1;
		while (System.Array.IndexOf(answer, wrong) >= 0) wrong++;
		Digit(answer[2]); Digit(answer[1]); Digit(wrong);
		// Marks are per slot: answer[2] in the first slot is in the code but misplaced (1),
		// answer[1] in the second slot is right (2), and the wrong digit gets 0. This holds when
		// the answer's digits differ.
		Assert.Equal(new[] { 1, 2, 0 }, (int[])Play.Field(numpad, "CorrectOnes"));
		for (int attempt = 0; attempt < 3; attempt++)
		{
			// TryAgain, then the digits still to find (the right one is skipped)
			Play.Click(512, 384);
			Digit(wrong); Digit(wrong);
			Assert.True(numpad.gameObject.active);
		}
		Play.Click(512, 384);
		// After three failed retries, the next TryAgain click closes the numpad and restores time.
		Assert.False(numpad.gameObject.active);
		Assert.Equal(1, Time.timeScale);

		Play.Key(KeyCode.Backslash);
		Play.Frames(1);
		answer = (int[])Play.Field(numpad, "AnswerValues");
		Digit(answer[0]); Digit(answer[1]); Digit(answer[2]);
		// The right code entered in order ends the level: currentlevel is set to -1 and
		// LoadingScene loads.
		Assert.Equal(-1, PlayerPrefs.GetInt("currentlevel"));
		Assert.Equal("LoadingScene", Engine.LoadedScene);
	}

	[Fact]
	public void ReachingTheExitShowsTheWinSplashSavesANewHighScoreAndItsButtonsWork()
	{
		LoadLevel(true);
		PlayerPrefs.SetInt("HighScore", 20);
		Player.ModifyScore(50);
		Walk(25, 0);
		Play.Frames(1);
		SCR_EndLevelSplash splash = Play.Get<SCR_EndLevelSplash>("EndLevelSplash");
		Assert.True(splash.gameObject.active);
		Assert.Same(splash.m_WinBackground[6], splash.guiTexture.texture);
		Assert.Equal("50", splash.m_Score.text);
		// The score of 50 beats the saved high score of 20 and replaces it.
		Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
		// Reaching the exit leaves no Enemy-tagged object in the scene.
		Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
		Play.Click(950, 40);
		// A click at (950, 40) on the splash sets currentlevel to 3 and loads LoadingScene.
		Assert.Equal(3, PlayerPrefs.GetInt("currentlevel"));
		Assert.Equal("LoadingScene", Engine.LoadedScene);
	}

	[Fact]
	public void AudioManagerPlaysAmbientClipsAtItsIntervalAndPausesItsSourcesAndTriggers()
	{
		LoadLevel();
		Play.Seconds(9);
		Assert.DoesNotContain(Engine.Sounds, s => s.StartsWith("Ambient_"));
		Play.Seconds(1.1f);
		// No ambient clip plays in the first 9 s but one has played by 10.1 s, which places the
		// interval between the two.
		Assert.Contains(Engine.Sounds, s => s.StartsWith("Ambient_"));
		SCR_AudioManager manager = SCR_AudioManager.Instance();
		Assert.True(manager.audio.isPlaying);
		manager.Pause();
		manager.Unpause();
		// A trigger source that wasn't playing stays stopped across Pause and Unpause.
		Assert.False(manager.Triggers[0].isPlaying);
		manager.Triggers[0].Play();
		manager.Pause();
		Assert.True(AudioListener.pause);
		Assert.False(manager.audio.isPlaying);
		Assert.False(manager.Triggers[0].isPlaying);
		manager.Unpause();
		Assert.False(AudioListener.pause);
		// A source that was playing is stopped by Pause and started again by Unpause, together
		// with the listener pause.
		Assert.True(manager.audio.isPlaying && manager.Triggers[0].isPlaying);

		// a manager made when the scene has none
		Object.Destroy(manager.gameObject);
		Play.Key(KeyCode.P);
		Play.Key(KeyCode.P);
		// Pausing and resuming with no audio manager in the scene leaves a new MAN_AudioManager
		// and throws nothing.
		Assert.Equal("MAN_AudioManager", SCR_AudioManager.Instance().name);
		Assert.DoesNotContain(Engine.Output, line => line.StartsWith("Exception"));
	}
}
