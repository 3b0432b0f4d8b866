/*
 * Plays the game end to end. Each test starts the host, seeds it, loads the Game level and runs it
 * for a set amount of game time. It then drives the game with the host's typed commands (press,
 * release, drag, touch, mouse, wait) or by setting PlayerVars fields directly, and checks
 * positions, shown objects, sounds and counters. Helpers find the player, the zombies and shown
 * objects by name, and ZombieAt places the first wave's single zombie facing the origin for combat
 * tests. Parallel runs are turned off for the assembly because the tests share the static Host,
 * Engine, Time and Random.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's jobs, in the level that the example host builds, driven by its typed commands.
public class GameTests
{
	static GameObject Player { get { return GameObject.Find("First Person Controller"); } }
	/// <summary>
	/// Lists every engine object that carries a ZombieEnemy, inactive ones included; the implicit
	/// bool test drops the null components.
	/// </summary>
	static ZombieEnemy[] Zombies { get { return Engine.Objects.Select(g => g.GetComponent<ZombieEnemy>()).Where(z => z).ToArray(); } }
	static Vector3 At { get { return Player.transform.position; } }
	/// <summary>
	/// GameObject.Find returns only active objects, so a successful find doubles as a check that
	/// the object is shown.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name); }

	static void Do(params string[] lines)
	{
		// Command output is discarded; the tests read game state instead.
		foreach (string line in lines) Host.Execute(line, TextWriter.Null);
	}

	// The Game level, run for that long (past the opening cut-scene by default).
	static PlayerVars Game(float seconds = 2.7f, int seed = 1)
	{
		Host.Start();
		// The seed is set before loading, so spawn spots and point draws repeat from run to run.
		Do("seed " + seed);
		Engine.LoadLevel("Game");
		Engine.Run(seconds);
		return Player.GetComponent<PlayerVars>();
	}

	static PlayerVars GameWithoutZombies()
	{
		PlayerVars vars = Game();
		// Deactivating rather than destroying takes the zombies out of play, while Zombies still
		// lists them.
		foreach (ZombieEnemy z in Zombies) z.gameObject.active = false;
		return vars;
	}

	// The first zombie, its start done, put at that spot.
	static ZombieEnemy ZombieAt(Vector3 at, out PlayerVars vars, float seconds = 5)
	{
		vars = Game(seconds);
		// Single also asserts that wave one holds exactly one zombie.
		ZombieEnemy zombie = Zombies.Single();
		zombie.transform.position = at;
		// Turns the zombie horizontally toward the world origin, where the player starts.
		zombie.transform.rotation = Quaternion.LookRotation(new Vector3(-at.x, 0, -at.z));
		return zombie;
	}

	[Fact]
	public void PlayShowsTheTintThenLoadsTheGameThroughLoading()
	{
		Host.Start();
		// Time scale is set away from 1, so the final check shows that loading the Game level puts
		// it back to 1.
		Time.timeScale = 0.5f;
		// At 0.2 s the tint shows and the click sounds, but the Menu level is still loaded; one
		// more second reaches Game.
		Do("press Play", "wait 0.2");
		Assert.True(Shown("Tint"));
		Assert.Contains("Play:click", Engine.TakeSounds());
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("wait 1");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheOpeningBlinkHidesTheControlsThenStartsWaveOne()
	{
		Host.Start();
		Do("seed 1");
		Engine.LoadLevel("Game");
		// At 0.6 s the blink runs and the controls are hidden. By 2.7 s the controls are back and
		// one zombie stands 10 to 60 from the origin horizontally, named after its health, 30.
		Engine.Run(0.6f);
		Assert.False(Shown("Pistol") || Shown("UI Root (2D)") || Shown("Joystick"));
		Assert.True(GameObject.Find("Blink").animation.IsPlaying("Blink"));
		Engine.Run(2.1f);
		Assert.True(Shown("Pistol") && Shown("UI Root (2D)") && Shown("Joystick"));
		Assert.False(Shown("Blink"));
		ZombieEnemy zombie = Zombies.Single();
		Assert.Equal("30", zombie.name);
		Vector3 p = zombie.transform.position;
		Assert.InRange(new Vector3(p.x, 0, p.z).magnitude, 10, 60);
		// A spawned zombie starts with gravity 1000; 2.1 s later it stands at y 1 with gravity
		// back at 20.
		Assert.Equal(1000, zombie.GetComponent<CharacterMotor>().movement.gravity);
		Engine.Run(2.1f);
		Assert.Equal(1, zombie.transform.position.y, 2);
		Assert.Equal(20, zombie.GetComponent<CharacterMotor>().movement.gravity);
		Assert.Equal(30, zombie.health);
	}

	[Fact]
	public void HoldingTheJoystickMovesThePlayerAndLettingGoStopsIt()
	{
		GameWithoutZombies();
		Assert.Equal(-200, GameObject.Find("Joystick").transform.localPosition.x);
		Engine.TakeSounds();
		// Dragging 100 to the right of the press point and holding it bobs the pistol. After a
		// second the player has moved 3 to 6 along x, with z unchanged and step sounds played.
		Do("press Joystick 100 100", "drag 200 100", "wait 0.5");
		Assert.NotEqual(-0.3f, GameObject.Find("Pistol").transform.localPosition.y);
		Do("wait 0.5");
		Assert.InRange(At.x, 3, 6);
		Assert.Equal(0, At.z, 1);
		Assert.Contains(Engine.TakeSounds(), s => s.StartsWith("First Person Controller:step"));
		// The first 0.5 s after release lets the player come to rest; the following second must
		// add no movement.
		Do("release Joystick", "wait 0.5");
		float x = At.x;
		Do("wait 1");
		Assert.Equal(x, At.x, 3);
	}

	[Fact]
	public void JumpLeavesTheGroundAndLandsAgain()
	{
		GameWithoutZombies();
		Do("press Jump", "wait 0.3", "release Jump");
		// After 0.3 s of jumping the player is above 1.8, and 1.5 s later it is back at standing
		// height 1.
		Assert.True(At.y > 1.8f);
		Do("wait 1.5");
		Assert.Equal(1, At.y, 2);
	}

	[Fact]
	public void TouchOnTheRightHalfTurnsAndTiltsAtTheChosenSensitivity()
	{
		PlayerVars vars = GameWithoutZombies();
		Do("touch 600 200", "drag 650 230");
		// On the right half, a 50-pixel horizontal drag turns the player by 50*10/30 degrees, and
		// a 30-pixel vertical drag tilts the camera by 30*5/30 degrees, both in the negative
		// direction. Dragging on the left half does not turn the player, while a mouse move of 2
		// adds 30 degrees.
		Assert.Equal(360 - 50 * 10 / 30f, Player.transform.eulerAngles.y, 1);
		Assert.Equal(360 - 30 * 5 / 30f, Camera.main.transform.localEulerAngles.x, 1);
		vars.sensitivity = 5;
		Do("drag 600 230");
		Assert.Equal(50 * 10 / 30f, Player.transform.eulerAngles.y, 1);
		Do("release", "touch 100 200", "drag 150 200");
		Assert.Equal(50 * 10 / 30f, Player.transform.eulerAngles.y, 1);
		Do("mouse 2 0");
		Assert.Equal(50 * 10 / 30f + 30, Player.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void ShootingSpendsARoundAndHurtsTheZombieInTheCrosshair()
	{
		PlayerVars vars;
		ZombieEnemy zombie = ZombieAt(new Vector3(0, 1, 9), out vars);
		Engine.TakeSounds();
		// One press held for 0.6 s fires once: ammo goes from 60 to 59, the zombie loses 10 of its
		// 30 health, points land in 50..69 and the body turns red. Another second of holding fires
		// nothing more, but by 3.5 s a second round has gone.
		Do("press Shoot", "wait 0.6");
		Assert.Equal(59, vars.pistolAmmo);
		Assert.Equal(20, zombie.health);
		Assert.InRange(vars.points, 50, 69);
		Assert.Equal("red", zombie.transform.Find("Body").renderer.material.name);
		Assert.Contains("Pistol:pistol", Engine.TakeSounds());
		Do("wait 1");
		Assert.Equal(59, vars.pistolAmmo);
		Do("wait 2.5");
		Assert.Equal(58, vars.pistolAmmo);
		Do("release Shoot");
		// With instaKill set, one more shot kills the zombie outright.
		vars.instaKill = true;
		Do("wait 3", "press Shoot", "wait 0.6", "release Shoot");
		Assert.True(zombie.died);
	}

	[Fact]
	public void GunSwitchGoesThroughOwnedGunsOnly()
	{
		PlayerVars vars = GameWithoutZombies();
		// The cycle runs Pistol, MP40, SPAS12 and skips guns not owned, so with only the pistol
		// owned a switch stays on Pistol.
		Do("press GunSwitch");
		Assert.Equal("Pistol", vars.currentGun);
		vars.spas12 = true;
		Do("press GunSwitch");
		Assert.Equal("SPAS12", vars.currentGun);
		Assert.True(Shown("Spas12") && !Shown("Pistol"));
		Do("press GunSwitch");
		Assert.Equal("Pistol", vars.currentGun);
		vars.mp40 = true;
		Do("press GunSwitch", "press Shoot", "wait 0.6");
		Assert.Equal("MP40", vars.currentGun);
		Assert.Equal(59, vars.mp40Ammo);
		Do("press GunSwitch");
		Assert.Equal("SPAS12", vars.currentGun);
		Assert.True(Shown("Spas12") && !Shown("MP40"));
	}

	[Fact]
	public void AZombieChasesAndHitsThePlayer()
	{
		PlayerVars vars;
		ZombieAt(new Vector3(0, 1, 7), out vars);
		bool flashed = false;
		// A zombie 7 away gets 90 frames of 1/30 s to reach and hit the player. The Hit overlay is
		// checked every frame because it may be off again by the last frame. The hit also drops
		// health to 2..4 and pushes the player back past z -0.5.
		for (int i = 0; i < 90; i++)
		{
			Engine.Step(1 / 30f);
			flashed |= GameObject.Find("Hit").guiTexture.enabled;
		}
		Assert.True(flashed);
		Assert.InRange(vars.health, 2, 4);
		Assert.True(At.z < -0.5f);
		Assert.Contains("Main Camera:hurt", Engine.TakeSounds());
	}

	[Fact]
	public void ADeadZombieFallsAndTheNextWaveIsBigger()
	{
		PlayerVars vars;
		ZombieEnemy zombie = ZombieAt(new Vector3(0, 1, 9), out vars);
		// Health 0 is acted on at the next step: the head marks death and the death sound plays. A
		// second later the zombie is gone and wave 2 brings two zombies.
		zombie.health = 0;
		Engine.Step(1 / 30f);
		Assert.True(zombie.transform.Find("Head").GetComponent<ZombieHead>().died);
		Assert.Contains("30:zdeath", Engine.TakeSounds());
		Engine.Run(1);
		Assert.False(zombie);
		Assert.Equal(2, vars.currentWave);
		Assert.Equal(2, Zombies.Length);
	}

	[Fact]
	public void AZombieClimbsAWallInItsWay()
	{
		PlayerVars vars;
		// Starting from z 17, within 150 frames the zombie must climb at least once and get below
		// z 13.5.
		ZombieEnemy zombie = ZombieAt(new Vector3(0, 1, 17), out vars, 11);
		bool climbed = false;
		for (int i = 0; i < 150; i++)
		{
			Engine.Step(1 / 30f);
			climbed |= zombie.climbingwall;
		}
		Assert.True(climbed);
		Assert.True(zombie.transform.position.z < 13.5f);
	}

	[Fact]
	public void AZombieFallenOffTheMapComesBack()
	{
		PlayerVars vars;
		// At y -150 the zombie is below the map; within 2 s it must be back at standing height 1.
		ZombieEnemy zombie = ZombieAt(new Vector3(0, -150, 9), out vars);
		Engine.Run(2);
		Assert.Equal(1, zombie.transform.position.y, 2);
	}

	[Fact]
	public void PickupsHealArmAndRefill()
	{
		PlayerVars vars = GameWithoutZombies();
		// The pickup prefabs are read from the zombie prefab's fields, and spawning one on the
		// player collects it within 0.1 s.
		ZombieEnemy prefab = vars.ZombieFab.GetComponent<ZombieEnemy>();
		vars.health = 3;
		GameObject hp = (GameObject)Object.Instantiate(prefab.FullHP, At, Quaternion.identity);
		Engine.Run(0.1f);
		Assert.False(hp);
		// FullHP takes health from 3 up to 6, with maximum health at 6.
		Assert.Equal(6, vars.starthealth);
		Assert.Equal(6, vars.health);
		Object.Instantiate(prefab.MaxAmmo, At, Quaternion.identity);
		Object.Instantiate(prefab.InstaKill, At, Quaternion.identity);
		Engine.Run(0.1f);
		Assert.Equal(new[] { 300, 900, 200 }, new[] { vars.pistolAmmo, vars.mp40Ammo, vars.spasAmmo });
		Assert.True(vars.instaKill && Shown("InstaKillIcon"));
		// InstaKill wears off and its icon hides within 30 s.
		Engine.Run(30);
		Assert.False(vars.instaKill || Shown("InstaKillIcon"));
	}

	[Fact]
	public void PickupsSpin()
	{
		PlayerVars vars = GameWithoutZombies();
		GameObject ammo = (GameObject)Object.Instantiate(vars.ZombieFab.GetComponent<ZombieEnemy>().MaxAmmo, new Vector3(5, 1, 5), Quaternion.identity);
		Engine.Run(1);
		// After one second of spinning, the pickup has turned 30 degrees about z.
		Assert.Equal(30, ammo.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void HeartsFollowHealthAndRegenerationHealsAfterTwentySecondsThenEveryFive()
	{
		PlayerVars vars = GameWithoutZombies();
		vars.health = 3;
		Engine.Step(1 / 30f);
		Assert.True(Shown("Heart3") && !Shown("Heart4"));
		// Regeneration heals at 20 s but not at 19.5 s, and again 5 s later. The ten seconds after
		// that add nothing, leaving health at 5.
		Engine.Run(19.5f);
		Assert.Equal(3, vars.health);
		Engine.Run(0.5f);
		Assert.Equal(4, vars.health);
		Assert.True(Shown("Heart4"));
		Engine.Run(5.1f);
		Assert.Equal(5, vars.health);
		Engine.Run(10);
		Assert.Equal(5, vars.health);
	}

	[Fact]
	public void AHitInterruptsRegeneration()
	{
		PlayerVars vars;
		ZombieEnemy zombie = ZombieAt(new Vector3(0, 1, 30), out vars, 2.7f);
		zombie.gameObject.active = false;
		vars.health = 3;
		Engine.Run(10);
		// A hit at 10 s restarts the wait: 10.5 s later, 20.5 s after health was set, no heal has
		// come and health stays at 2.
		zombie.RemovePlayerLife();
		Engine.Run(10.5f);
		Assert.Equal(2, vars.health);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestoresIt()
	{
		PlayerVars vars = GameWithoutZombies();
		// Shoot is held while pausing; pausing must release it and hide the Shoot button.
		Do("press Shoot", "press Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(vars.paused);
		Assert.False(GameObject.Find("Pistol").GetComponent<Pistol>().shootbool);
		Assert.True(Shown("Resume") && Shown("MainMenu") && Shown("AudioOn") && !Shown("AudioOff") && !Shown("Shoot"));
		// AudioOn mutes to volume 0 and swaps to AudioOff. That button state lasts through Resume
		// into the next pause.
		Do("press AudioOn");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("AudioOff") && !Shown("AudioOn"));
		Do("press AudioOff");
		Assert.Equal(1, AudioListener.volume);
		Do("press AudioOn", "press Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Shoot") && !Shown("Resume") && !Shown("AudioOff"));
		Do("press Pause");
		Assert.True(Shown("AudioOff") && !Shown("AudioOn"));
		// Leaving for the menu from pause also sets time scale back to 1.
		Do("press MainMenu", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheShopStepsThroughItemsAndSellsForPoints()
	{
		PlayerVars vars = GameWithoutZombies();
		Do("press Shop");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Left") && Shown("Purchase") && !Shown("Shoot"));
		GUIText item = GameObject.Find("ItemName").guiText, cost = GameObject.Find("Cost").guiText;
		// The shop opens on MP40 and wraps both ways between its two items.
		Assert.Equal("MP40", item.text);
		Do("press Right", "release Right");
		Assert.Equal("SPAS12", item.text);
		Assert.Equal("1000 points", cost.text);
		Do("press Right", "release Right");
		Assert.Equal("MP40", item.text);
		Do("press Left", "release Left");
		Assert.Equal("SPAS12", item.text);
		vars.points = 999;
		// 999 is one point short of SPAS12's 1000, so nothing is bought. With 1200 the gun is
		// bought, leaving 200, and buying an owned gun again costs nothing.
		Do("press Purchase");
		Assert.False(vars.spas12);
		vars.points = 1200;
		Do("press Purchase");
		Assert.True(vars.spas12);
		Assert.Equal(200, vars.points);
		Do("press Purchase");
		Assert.Equal(200, vars.points);
		Do("press ExitShop");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Shoot") && !Shown("Left"));
	}

	[Fact]
	public void DeathFadesStopsThePlayerAndOffersRestart()
	{
		PlayerVars vars = Game(3);
		// At health 0 the next step marks the player dead, removes the zombies and hides the UI.
		// After 2.1 s control is off and the eye-closing plane's alpha has passed 1. By 3.7 s the
		// death screen and its buttons show.
		vars.health = 0;
		Engine.Step(1 / 30f);
		Assert.True(vars.dead);
		Assert.Empty(Zombies);
		Assert.False(Shown("UI Root (2D)"));
		Engine.Run(2.1f);
		Assert.False(Player.GetComponent<CharacterMotor>().canControl);
		Assert.True(GameObject.Find("CloseEyesPlane").renderer.material.color.a > 1);
		Engine.Run(1.6f);
		Assert.True(GameObject.Find("Death").guiTexture.enabled);
		Assert.True(Shown("Restart") && Shown("DeadMainMenu"));
		Do("press Restart", "wait 0.6");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(Player.GetComponent<PlayerVars>().dead);
		// A fresh game is started to check the other death button.
		vars = Game(3);
		vars.health = 0;
		Engine.Run(3.6f);
		Do("press DeadMainMenu", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SceneHelpersShiftPinHideAndNotice()
	{
		PlayerVars vars;
		ZombieEnemy zombie = ZombieAt(new Vector3(0, 1, 1.1f), out vars);
		// HUD placement: the Pause button is shifted to x 406, and the crosshair is held at z 0.
		Assert.Equal(350 + 856 - 800, GameObject.Find("Pause").transform.localPosition.x);
		Assert.Equal(0, GameObject.Find("Crosshair").transform.position.z);
		// Disabling ZombieEnemy stops the chase, so the TouchingPlayer flag follows placement
		// alone: it is set at z 1.1 and cleared at z 5.
		zombie.enabled = false;
		var touching = (TouchingPlayer)zombie.GetComponentInChildren(typeof(TouchingPlayer));
		Engine.Run(0.1f);
		Assert.True(touching.touchingplayer);
		zombie.transform.position = new Vector3(0, 1, 5);
		Engine.Run(0.1f);
		Assert.False(touching.touchingplayer);
		vars.deadButtons.active = true;
		GameObject tint = vars.deadButtons.transform.Find("RestartTint").gameObject;
		// RestartTint, once switched on, stays shown for at least 0.2 s and turns itself off by
		// 0.4 s.
		tint.active = true;
		Engine.Run(0.2f);
		Assert.True(tint.active);
		Engine.Run(0.2f);
		Assert.False(tint.active);
	}
}
