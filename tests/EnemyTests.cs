/*
 * Drives a loaded level with all its enemies and checks their side of play through game state:
 * registering with the enemy manager, chasing and timed attacks, pausing, death and scoring, the
 * flyer's height and line of sight, grenade damage and knockback, the player's shots, an enemy
 * opening the door, and the radar texture. Each test starts from LevelTests.LoadLevel(true), then
 * removes or freezes the enemies that would get in the way. Freezing an enemy sets
 * ChaseTransform.m_CanMove to false, so distances and positions the test depends on stay fixed.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// enemies, the grenade, the radar, and the enemies' side of shooting and the door
public class EnemyTests
{
	/// <summary>
	/// Looked up again on each read, so it always finds the Player of the level most recently
	/// loaded.
	/// </summary>
	static SCR_PlayerStats Player { get { return LevelTests.Player; } }
	static SCR_Enemy_Base Enemy(string name) { return Play.Get<SCR_Enemy_Base>(name); }

	[Fact]
	public void EnemiesRegisterChaseThePlayerAttackOnTheirTimerPauseAndDieGivingScore()
	{
		LevelTests.LoadLevel(true);
		Object.Destroy(Play.Find("Enemy_Flyer"));
		Assert.Equal(3, SCR_EnemyManager.Instance().GetEnemyCount());
		SCR_Enemy_Base enemy = Enemy("Enemy_A");
		Assert.Same(Player, enemy.player);
		float start = Vector3.Distance(enemy.transform.position, Player.transform.position);
		Play.Seconds(3);
		// Three seconds of chasing must close at least 4 units of the starting gap, so an enemy
		// that barely moves fails.
		Assert.True(Vector3.Distance(enemy.transform.position, Player.transform.position) < start - 4);
		// Steps at most 1000 frames until the enemy is within 1 unit, so the attack check below
		// starts in reach; the cap stops a stuck enemy from looping forever.
		for (int frame = 0; frame < 1000 && Vector3.Distance(enemy.transform.position, Player.transform.position) > 1; frame++) Play.Frames(1);
		int before = Player.m_CurrentHealth;
		Play.Seconds(2);
		// Exactly two hits are expected in two seconds of contact, which pins the enemy's attack
		// timer.
		Assert.Equal(before - 2 * enemy.m_DamageAmount, Player.m_CurrentHealth);

		SCR_EnemyManager.Instance().Pause(true);
		Vector3 where = enemy.transform.position;
		int health = Player.m_CurrentHealth;
		Play.Seconds(2);
		// While the manager is paused, neither the enemy's position nor the player's health may
		// change.
		Assert.Equal(where, enemy.transform.position);
		Assert.Equal(health, Player.m_CurrentHealth);
		SCR_EnemyManager.Instance().Pause(false);

		// This extra kill raises the multiplier, so the real kill below is worth 20 instead of the
		// 10 seen in the shooting test.
		Player.KilledEnemy();
		enemy.Damage(60, eAmmoTypes.eAT_Normal);
		// 60 damage takes 100 health to 40; the next 60 kills the enemy.
		Assert.Equal(40, enemy.m_Health);
		enemy.Damage(60, eAmmoTypes.eAT_Normal);
		Play.Frames(1);
		Assert.Null(GameObject.Find("Enemy_A"));
		Assert.Equal(2, SCR_EnemyManager.Instance().GetEnemyCount());
		Assert.Equal(20, Player.GetScore());
		Assert.Equal(2, Player.GetMultiplier());

		// a manager made when the scene has none
		Object.Destroy(Play.Find("MAN_EnemyManager"));
		Play.Frames(1);
		SCR_EnemyManager manager = SCR_EnemyManager.Instance();
		Assert.True(manager);
		Assert.Same(Player, manager.GetPlayer());
	}

	[Fact]
	public void TheShooterFliesAtItsHeightAndHitsThePlayerOnlyWithAClearLine()
	{
		LevelTests.LoadLevel(true);
		Object.Destroy(Play.Find("Enemy_A"));
		Transform flyer = Play.Find("Enemy_Flyer").transform;
		Play.Seconds(2.5f);
		Assert.Equal(4, flyer.position.y, 3);
		Assert.True(flyer.position.x < -6);
		Assert.Equal(90, Player.m_CurrentHealth);

		LevelTests.Walk(15, -15);
		flyer.position = new Vector3(-15, 4, -15);
		Play.Seconds(2);
		Assert.Equal(90, Player.m_CurrentHealth);
	}

	[Fact]
	public void GrenadeHurtsEnemiesByDistanceThePlayerByHalfPushesBodiesAndExplodes()
	{
		LevelTests.LoadLevel(true);
		SCR_Enemy_Base enemy = Enemy("Enemy_A");
		enemy.GetComponent<ChaseTransform>().m_CanMove = false;
		enemy.transform.position = new Vector3(-5, 1, 15);
		Object.Destroy(Play.Find("Enemy_Flyer"));
		LevelTests.Walk(-5, 11);
		Object.Instantiate(Play.Get<SCR_PlayerControl>("Player").m_Grenade, new Vector3(-5, 1, 17), Quaternion.identity);
		Play.Seconds(2.1f);
		Assert.Null(GameObject.Find("Grenade(Clone)"));
		Assert.Contains("Explosion", Engine.Sounds);
		// the grenade fell to the floor: (-5, 0, 17)
		Assert.Equal(100 - (int)(100 / Mathf.Pow(System.MathF.Sqrt(5) / 8 + 1, 2)), enemy.m_Health);
		// Distances are from the grenade at (-5, 0, 17): the enemy at (-5, 1, 15) is sqrt(5) ≈
		// 2.24 away and takes (int)(100 / 1.28²) = 61, leaving 39; the player at (-5, 1, 11) is
		// sqrt(37) ≈ 6.08 away and takes (int)(50 / 1.76²) = 16, leaving 84.
		Assert.Equal(100 - (int)(50 / Mathf.Pow(System.MathF.Sqrt(37) / 8 + 1, 2)), Player.m_CurrentHealth);
		// The enemy stands on the grenade's -z side, so it is pushed along -z and lifted above its
		// height of 1.
		Assert.True(enemy.rigidbody.velocity.z < 0 && enemy.transform.position.y > 1);

		// the pushed enemy lands, stops, then chases and hurts the player again
		Play.Seconds(2);
		Assert.Equal(1, enemy.transform.position.y, 3);
		Assert.Equal(Vector3.zero, enemy.rigidbody.velocity);
		int health = Player.m_CurrentHealth;
		enemy.GetComponent<ChaseTransform>().m_CanMove = true;
		Play.Seconds(4);
		Assert.True(Player.m_CurrentHealth < health);
	}

	[Fact]
	public void ShotsHitTheEnemyAheadForTheWeaponsDamageAndTheKillScores()
	{
		LevelTests.LoadLevel(true);
		Object.Destroy(Play.Find("Enemy_Flyer"));
		SCR_Enemy_Base enemy = Enemy("Enemy_A");
		enemy.GetComponent<ChaseTransform>().m_CanMove = false;
		enemy.transform.position = new Vector3(-12, 1, 0);
		// The player starts at (-20, 1, 0) facing +x, so the frozen enemy at x = -12 lies straight
		// ahead.
		Play.Frames(1);
		Assert.True(LevelTests.Weapon.HasTarget());
		Engine.SetMouseButton(0, true);
		Play.Frames(1);
		Engine.SetMouseButton(0, false);
		// One click fires one shot, which takes 10 health (100 to 90).
		Assert.Equal(90, enemy.m_Health);
		enemy.m_Health = 10;
		// Waits long enough for the next shot to be allowed before firing again.
		Play.Seconds(0.4f);
		Engine.SetMouseButton(0, true);
		Play.Frames(2);
		Assert.Null(GameObject.Find("Enemy_A"));
		Assert.Equal(10, Player.GetScore());
		Assert.Equal("10", Play.Get<SCR_HUD>("GUI_Hud").m_ScoreAmount.text);
	}

	[Fact]
	public void AnEnemyEnteringTheDoorOpensIt()
	{
		LevelTests.LoadLevel(true);
		SCR_Enemy_Base enemy = Enemy("Enemy_A");
		enemy.GetComponent<ChaseTransform>().m_CanMove = false;
		// This is the spot at which the player opens the door in LevelTests.
		enemy.transform.position = new Vector3(-1.5f, 1, 0);
		Play.Seconds(1.2f);
		Assert.True(enemy.m_IsInDoor);
		Assert.Null(enemy.transform.parent);
		Assert.True(Play.Find("DoorPart").transform.position.y >= 4);
	}

	/// <summary>
	/// Counts opaque pixels whose red and green match the colour; blue is ignored, which is enough
	/// to tell red dots from green ones.
	/// </summary>
	static int Pixels(Texture2D texture, Color color)
	{
		int count = 0;
		foreach (Color c in texture.GetPixels()) if (c.r == color.r && c.g == color.g && c.a == 1) count++;
		return count;
	}

	[Fact]
	public void RadarRedrawsRedDotsForEnemiesInRangeAndAGreenOneTowardsTheExit()
	{
		LevelTests.LoadLevel(true);
		GUITexture radar = Play.Get<GUITexture>("HUD_Radar");
		Texture blank = radar.texture;
		Play.Seconds(0.5f);
		Texture2D first = (Texture2D)radar.texture;
		Assert.NotSame(blank, first);
		Assert.Equal(8, Pixels(first, Color.red));
		Assert.Equal(4, Pixels(first, Color.green));

		// turned to face -x, the enemies and the exit (on the right) lie behind: their dots are below the middle
		LevelTests.Walk(-20, -5);
		Player.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
		Play.Seconds(0.5f);
		// A destroyed Unity object compares equal to null, so the radar destroyed its old texture
		// when it drew the new one.
		Assert.True(first == null);
		first = (Texture2D)radar.texture;
		Color[] pixels = first.GetPixels();
		// GetPixels lists rows from the bottom, so i / width is the row counted from the bottom,
		// and every opaque pixel must lie below row 64.
		for (int i = 0; i < pixels.Length; i++) if (pixels[i].a == 1) Assert.True(i / first.width < 64, "dot at row " + i / first.width);
		Assert.Equal(8, Pixels(first, Color.red));

		Object.Destroy(Play.Find("Enemy_A"));
		Object.Destroy(Play.Find("Enemy_Flyer"));
		Play.Seconds(0.5f);
		Assert.NotSame(first, radar.texture);
		// Enemy_B is still in the scene, yet no red pixels remain.
		Assert.Equal(0, Pixels((Texture2D)radar.texture, Color.red));
	}
}
