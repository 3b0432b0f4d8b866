/*
 * Checks the single rules the game rests on. Each test loads the seeded Game level, runs past the
 * opening and deactivates the wave's zombies, then calls one component directly and checks its
 * numbers. Zombies here lists only active zombies, so those spawned through StartNextWave are
 * counted while the deactivated first wave is not. Pickup reads a pickup prefab by field name from
 * the zombie prefab, drops it on the player and steps one frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game's jobs rest on, in the host's Game level.
public class RuleTests
{
	static GameObject Player { get { return GameObject.Find("First Person Controller"); } }
	static ZombieEnemy[] Zombies { get { return Engine.Objects.Select(g => g.GetComponent<ZombieEnemy>()).Where(z => z && z.gameObject.active).ToArray(); } }

	static PlayerVars Game()
	{
		Host.Start();
		Host.Execute("seed 1", TextWriter.Null);
		Engine.LoadLevel("Game");
		Engine.Run(2.7f);
		foreach (ZombieEnemy z in Zombies) z.gameObject.active = false;
		return Player.GetComponent<PlayerVars>();
	}

	static GameObject Pickup(PlayerVars vars, string name)
	{
		var prefab = (GameObject)typeof(ZombieEnemy).GetField(name).GetValue(vars.ZombieFab.GetComponent<ZombieEnemy>());
		var pickup = (GameObject)Object.Instantiate(prefab, Player.transform.position, Quaternion.identity);
		Engine.Step(1 / 30f);
		return pickup;
	}

	/// <summary>
	/// Move input is clamped to length 1 and then squared: 0.5 gives 0.25, 2 clamps to 1, and 0
	/// stays 0.
	/// </summary>
	[Theory]
	[InlineData(0.5f, 0.25f)]
	[InlineData(2, 1)]
	[InlineData(0, 0)]
	public void MoveInputIsClampedToOneAndSquared(float length, float expected)
	{
		Game();
		Player.GetComponent<FPSInputController>().sendIt(new Vector3(0, 0, length));
		Engine.Step(1 / 30f);
		Assert.Equal(expected, Player.GetComponent<CharacterMotor>().inputMoveDirection.z, 4);
	}

	[Fact]
	public void KnockBackFadesOverSomeFrames()
	{
		Game();
		// A push of 10 units per second moves the player about a third of a unit in the first
		// frame, 1 to 2.5 in total after a second, and has died out by 1.5 s.
		Player.GetComponent<CharacterMotor>().SetVelocity(new Vector3(10, 0, 0));
		Engine.Step(1 / 30f);
		Assert.InRange(Player.transform.position.x, 0.25f, 0.34f);
		Engine.Run(1);
		float x = Player.transform.position.x;
		Assert.InRange(x, 1, 2.5f);
		Engine.Run(0.5f);
		Assert.Equal(x, Player.transform.position.x, 3);
	}

	[Fact]
	public void FallingNeverPassesTheFallSpeedLimit()
	{
		Game();
		// With fall speed capped at 5, one second of falling from y 30 ends near 25.
		Player.GetComponent<CharacterMotor>().movement.maxFallSpeed = 5;
		Player.transform.position = new Vector3(0, 30, 0);
		Engine.Run(1);
		Assert.InRange(Player.transform.position.y, 24.9f, 26);
	}

	[Fact]
	public void CantMoveStopsTakingInput()
	{
		Game();
		Player.SendMessage("CantMove");
		Host.Execute("press Joystick 100 100", TextWriter.Null);
		Host.Execute("drag 200 100", TextWriter.Null);
		Host.Execute("wait 1", TextWriter.Null);
		Assert.Equal(0, Player.transform.position.x, 3);
	}

	[Fact]
	public void FullHpGivesAddLifeTheGapToTheNewMaximumCappedByPlayerVars()
	{
		PlayerVars vars = Game();
		vars.starthealth = 10;
		vars.health = 4;
		// With maximum 10 and health 4, the pickup's distance is expected to be 7. A step later
		// health is 10, so the extra is capped at the maximum, which stays at 10.
		FullHp pickup = Pickup(vars, "FullHP").GetComponent<FullHp>();
		Engine.Step(1 / 30f);
		Assert.Equal(7, pickup.distance);
		Engine.Step(1 / 30f);
		Assert.Equal(10, vars.health);
		Assert.Equal(10, vars.starthealth);
	}

	[Fact]
	public void MaxAmmoKeepsLargerCounts()
	{
		PlayerVars vars = Game();
		// MaxAmmo raises each count to at least 300, 900 and 200, and keeps any count already
		// larger.
		vars.pistolAmmo = 500;
		vars.mp40Ammo = 10;
		vars.spasAmmo = 250;
		Pickup(vars, "MaxAmmo");
		Assert.Equal(new[] { 500, 900, 250 }, new[] { vars.pistolAmmo, vars.mp40Ammo, vars.spasAmmo });
	}

	[Fact]
	public void InstaKillIsNotUsedUpWhileActive()
	{
		PlayerVars vars = Game();
		vars.instaKill = true;
		// While instaKill is on, the pickup is still there after a step.
		Assert.True(Pickup(vars, "InstaKill"));
	}

	[Theory]
	[InlineData("Pistol", 1)]
	[InlineData("MP40", 0.5f)]
	[InlineData("SPAS12", 1.2f)]
	public void PointsDependOnTheGun(string gun, float share)
	{
		PlayerVars vars = Game();
		vars.currentGun = gun;
		// Reseeding to 7 twice makes the test's draw the same as the one Points makes. MP40 halves
		// the points with integer division, and SPAS12 gets 1.2 times the draw, truncated.
		UnityEngine.Random.seed = 7;
		int drawn = UnityEngine.Random.Range(50, 70);
		UnityEngine.Random.seed = 7;
		vars.ZombieFab.GetComponent<ZombieEnemy>().Points();
		Assert.Equal(share == 0.5f ? drawn / 2 : (int)(drawn * share), vars.points);
	}

	[Theory]
	[InlineData(0, 1, "30")]
	[InlineData(4, 3, "40")]
	[InlineData(12, 6, "60")]
	[InlineData(40, 30, "170")]
	public void EachWaveBringsMoreAndStrongerZombies(int wave, int count, string value)
	{
		PlayerVars vars = Game();
		vars.currentWave = wave;
		vars.StartNextWave();
		Assert.Equal(Enumerable.Repeat(value, count), Zombies.Select(z => z.name));
	}

	[Theory]
	[InlineData(10)]
	[InlineData(7)]
	[InlineData(1)]
	[InlineData(0)]
	public void HeartsShownFollowHealth(int health)
	{
		PlayerVars vars = Game();
		vars.health = health;
		vars.UpdateHearts();
		// Exactly as many of Heart1..Heart10 are shown as the player has health, and health 0 also
		// marks the player dead.
		Assert.Equal(health, Enumerable.Range(1, 10).Count(i => GameObject.Find("Heart" + i)));
		Assert.Equal(health == 0, vars.dead);
	}

	[Fact]
	public void Pistol1IgnoresInstaKill()
	{
		PlayerVars vars = Game();
		ZombieEnemy zombie = vars.ZombieFab.GetComponent<ZombieEnemy>();
		zombie = ((GameObject)Object.Instantiate(zombie.gameObject, new Vector3(0, 1, 6), Quaternion.LookRotation(new Vector3(0, 0, -1)))).GetComponent<ZombieEnemy>();
		zombie.name = "30";
		Engine.Run(2.1f);
		GameObject gun = GameObject.Find("Pistol");
		// Pistol1 borrows the pistol's flash and hurt sounds, then fires with instaKill on. It
		// still does only 10 damage and spends one round.
		Pistol1 pistol1 = gun.AddComponent<Pistol1>();
		pistol1.mFlash = gun.GetComponent<Pistol>().mFlash;
		pistol1.zHurtSounds = gun.GetComponent<Pistol>().zHurtSounds;
		vars.instaKill = true;
		pistol1.shootbool = true;
		Engine.Run(0.6f);
		Assert.Equal(20, zombie.health);
		Assert.Equal(59, vars.pistolAmmo);
	}
}
