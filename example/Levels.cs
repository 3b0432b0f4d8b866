/*
 * Builds the three scenes as GameObject trees and registers them with Engine as levels 0 to 2.
 * Game creates the ground and walls, the player with the camera and guns, the UI, the joystick,
 * the death buttons and the prefabs. While doing so it records objects in links under the names of
 * the script fields they should fill. A final pass then fills empty GameObject fields from those
 * links. Every object must therefore be created and recorded before that pass runs. Make, Box,
 * Sound, Clips and Button are the building helpers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The three levels, built from the game's own components with the names, tags, layers and
/// inspector links that its scripts look up, as the scenes would hold them. Art is blank: plain
/// materials and clips stand in for it.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Maps a field name to the object that goes in it. It is rebuilt each time Game runs, so a
	/// reload starts from an empty map.
	/// </summary>
	static Dictionary<string, GameObject> links;

	public static void Register()
	{
		// Each level is registered with its index, its name and the method that builds it.
		Engine.RegisterLevel(0, "Menu", Menu);
		Engine.RegisterLevel(1, "Loading", Loading);
		Engine.RegisterLevel(2, "Game", Game);
	}

	static void Menu()
	{
		GameObject ui = Make("UI Root (2D)", null, Vector3.zero);
		GameObject play = Make("Play", ui, Vector3.zero);
		Sound(play, "click");
		// The menu's tint is assigned directly, not through links. The Tint object starts
		// inactive.
		play.AddComponent<TouchedPlay>().tint = Make("Tint", ui, Vector3.zero, false);
	}

	static void Loading()
	{
		Make("Loading", null, Vector3.zero).AddComponent<LoadingScreen>();
	}

	static void Game()
	{
		links = new Dictionary<string, GameObject>();
		// A 200 by 1 by 200 solid box centred at y = -0.5, so its top face lies at y = 0.
		Box("Ground", null, new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), false);
		// Solid walls 3 high, centred at y = 1.5, so they stand on the ground from 0 to 3.
		Box("Wall", null, new Vector3(0, 1.5f, 14), new Vector3(8, 3, 1), false);
		Box("Wall", null, new Vector3(-14, 1.5f, 0), new Vector3(1, 3, 8), false);
		Box("Wall", null, new Vector3(14, 1.5f, -6), new Vector3(1, 3, 8), false);

		GameObject player = Make("First Person Controller", null, new Vector3(0, 1, 0));
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<FPSInputController>();
		PlayerVars vars = player.AddComponent<PlayerVars>();
		// Overrides the field's default of true.
		vars.mp40 = false;
		vars.sensitivity = 3;
		vars.hurt = new AudioClip("hurt");
		Sound(player, "step");
		player.AddComponent<WalkSound>().walkSounds = Clips("step1", "step2");
		player.AddComponent<TouchLookY>();
		// MouseLook drives only the X axis here.
		player.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
		links["fpobject"] = player;

		// The camera sits 0.7 above the player's origin. It is linked as hurtobj, so
		// PlayerVars.HurtSound plays through this camera's AudioSource.
		GameObject cam = Make("Main Camera", player, new Vector3(0, 0.7f, 0));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<TouchLook>();
		Sound(cam, "hurt");
		links["hurtobj"] = cam;
		// Guns are keyed by field name. Only the Pistol starts active. The SPAS12 key holds the
		// object named Spas12.
		links["Pistol"] = Gun(cam, "Pistol", typeof(Pistol), true);
		links["MP40"] = Gun(cam, "MP40", typeof(MP40), false);
		links["SPAS12"] = Gun(cam, "Spas12", typeof(Spas12), false);

		// The name "UI Root (2D)" is what Host.Show and PlayerVars look up.
		GameObject ui = Make("UI Root (2D)", null, Vector3.zero);
		// The third argument is the field name the button will fill, such as shootSprite. The
		// Shoot and Jump fields are aliased to these same buttons further down.
		Button(ui, "Shoot", "shootSprite", typeof(TouchedShoot), new Vector3(200, -150, 0), true);
		Button(ui, "Jump", "jumpSprite", typeof(TouchedJump), new Vector3(300, -150, 0), true);
		Button(ui, "Pause", "pauseSprite", typeof(TouchedPause), new Vector3(350, 200, 0), true).AddComponent<StartSet>();
		Button(ui, "Resume", "resume", typeof(TouchedResume), Vector3.zero, false);
		Button(ui, "PausedText", "pausedText", null, new Vector3(0, 100, 0), false);
		Button(ui, "Sensitivity", "Sensitivity", null, new Vector3(0, -100, 0), false);
		Button(ui, "MainMenu", "mainmenu", typeof(TouchedMainMenu), new Vector3(0, -50, 0), false);
		Sound(Button(ui, "AudioOn", "AudioOn", typeof(TouchedAudio), new Vector3(0, 50, 0), false), "click");
		Sound(Button(ui, "AudioOff", "AudioOff", typeof(TouchedAudio), new Vector3(0, 50, 0), false), "click");
		Button(ui, "Crosshair", "crosshair", typeof(ConstantZ), new Vector3(0, 0, 5), true);
		// A GUITexture is added and disabled at once, so Show lists it only once it is enabled.
		// PlayerVars receives this object as hit.
		Button(ui, "Hit", "hit", typeof(GUITexture), Vector3.zero, true).guiTexture.enabled = false;
		Button(ui, "Shop", "shopSprite", typeof(TouchedShop), new Vector3(350, 100, 0), true);
		Sound(Button(ui, "GunSwitch", "gunSprite", typeof(TouchedGunSwitch1), new Vector3(350, 0, 0), true), "switch");
		Button(ui, "Panel", "panel", null, new Vector3(-300, 200, 0), true);
		Button(ui, "Steve", "steve", null, new Vector3(-350, 200, 0), true);
		Button(ui, "ShopOverlay", "shopOverlay", null, Vector3.zero, false);
		Button(ui, "BorderItem", "borderItem", null, Vector3.zero, false);
		Button(ui, "ShopItems", "shopitems", null, Vector3.zero, false);
		Button(ui, "Blank", "blank", null, Vector3.zero, false);
		Sound(Button(ui, "Left", "left", typeof(TouchedArrow), new Vector3(-200, 0, 0), false), "click");
		Sound(Button(ui, "Right", "right", typeof(TouchedArrow), new Vector3(200, 0, 0), false), "click");
		Sound(Button(ui, "Purchase", "purchase", typeof(TouchedPurchase), new Vector3(0, -100, 0), false), "buy");
		Button(ui, "Cost", "cost", typeof(GUIText), new Vector3(0, -50, 0), false);
		Button(ui, "ItemName", "itemName", typeof(GUIText), new Vector3(0, 50, 0), false);
		Button(ui, "ExitShop", "exitShop", typeof(ExitShop), new Vector3(300, 200, 0), false);
		Button(ui, "Tint", "tint", null, Vector3.zero, false);
		Button(ui, "ShopHandler", "shopHandler", typeof(ShopHandler), Vector3.zero, true);
		Button(ui, "InstaKillIcon", "instakilltop", null, new Vector3(0, 200, 0), false);
		// heart1 to heart10 sit at x = -380 + 30i, so heart1 is at -350 and heart10 at -80, all at
		// y = 220. They fill the PlayerVars fields of the same names.
		for (int i = 1; i <= 10; i++) Button(ui, "Heart" + i, "heart" + i, null, new Vector3(-380 + 30 * i, 220, 0), true);

		GameObject joystick = Make("Joystick", null, new Vector3(0, -150, 0));
		links["joystick"] = links["joystickSprite"] = joystick;
		// The joystick is top-level, so Host.Show counts it as shown. Both the joystick and
		// joystickSprite fields get this one object.
		joystick.AddComponent<TouchedJoyStick>().outerRadius = 0.01f;
		joystick.AddComponent<JoyStickPosition>();
		links["Jump"] = links["jumpSprite"];
		links["Shoot"] = links["shootSprite"];

		// Starts inactive. PlayerVars.FadeOut activates it through the deadButtons link. Its
		// buttons pass no link name, so they are not recorded in links.
		GameObject dead = Make("DeadButtons", null, Vector3.zero, false);
		links["deadButtons"] = dead;
		Sound(Button(dead, "Restart", null, typeof(TouchedRestart), new Vector3(0, -50, 0), true), "click");
		Button(dead, "DeadMainMenu", null, typeof(TouchedMainMenu), new Vector3(0, -120, 0), true);
		Button(dead, "RestartTint", "restartTint", typeof(TintStop), Vector3.zero, false);

		// PlayerVars plays Blink during its intro and then destroys it. FadeOut enables Death, and
		// FadeTo raises the alpha of the black CloseEyesPlane from 0.
		Make("Blink", null, Vector3.zero).AddComponent<Animation>().clip = "Blink";
		Make("Death", null, Vector3.zero).AddComponent<GUITexture>().enabled = false;
		Make("CloseEyesPlane", null, Vector3.zero).AddComponent<Renderer>().material = new Material("black") { color = new Color(0, 0, 0, 0) };

		// Prefabs are linked so that scripts such as PlayerVars get them in fields like ZombieFab.
		links["FullHP"] = Pickup("FullHP", typeof(FullHp));
		links["InstaKill"] = Pickup("InstaKill", typeof(InstaKill));
		links["MaxAmmo"] = Pickup("MaxAmmo", typeof(MaxAmmo));
		links["ZombieFab"] = Zombie();

		// The zombie prefab is added to the list explicitly. Link fills only fields that are still
		// empty, so an object that appears twice gains nothing the second time.
		foreach (GameObject g in new List<GameObject>(Engine.Objects) { links["ZombieFab"] })
			foreach (Component c in g.GetComponents<Component>())
				Link(c);
	}

	static GameObject Zombie()
	{
		GameObject zombie = Make("Zombie", null, Vector3.zero);
		// Tagged Enemy.
		zombie.tag = "Enemy";
		zombie.AddComponent<CharacterController>();
		zombie.AddComponent<CharacterMotor>();
		ZombieEnemy enemy = zombie.AddComponent<ZombieEnemy>();
		enemy.redShell = new Material("red") { color = new Color(1, 0, 0, 1) };
		enemy.zDeathSound = new AudioClip("zdeath");
		zombie.AddComponent<RandomZombieNoise>().walkSounds = Clips("groan1", "groan2");
		zombie.AddComponent<FallDown>();
		Sound(zombie, "groan1");
		zombie.AddComponent<Animation>().clip = "ZombieWalk";
		// In front, below the waist, clear of the zombie's own boxes.
		GameObject climb = Box("ClimbCheck", zombie, new Vector3(0, -0.7f, 1.3f), new Vector3(0.3f, 0.4f, 0.3f), true);
		// Both trigger boxes go on layer 2, which in Unity's numbering is Ignore Raycast.
		climb.layer = 2;
		climb.AddComponent<ClimbCheck>();
		GameObject touching = Box("TouchingPlayer", zombie, Vector3.zero, new Vector3(1.4f, 2, 1.4f), true);
		touching.layer = 2;
		touching.AddComponent<TouchingPlayer>();
		var skin = new Material("skin");
		foreach (string part in new[] { "Body", "Head", "LeftArmJoint/Left_Arm", "RightArmJoint/Right_Arm", "RightLegJoint/Left_Foot", "LeftLegJoint/Left_Foot" })
		{
			GameObject parent = zombie;
			// Each segment of a '/' path becomes a child of the one before.
			// "LeftArmJoint/Left_Arm" makes LeftArmJoint under the zombie and Left_Arm under that,
			// and only the last segment gets the renderer. All parts share one skin material.
			foreach (string name in part.Split('/')) parent = Make(name, parent, Vector3.zero);
			parent.AddComponent<Renderer>().material = skin;
		}
		// Finds Head as a direct child by name.
		zombie.transform.Find("Head").gameObject.AddComponent<ZombieHead>();
		// Registered as a prefab only once the whole tree is built.
		Engine.Prefab(zombie);
		return zombie;
	}

	static GameObject Pickup(string name, Type script)
	{
		// A 1 by 1 by 1 trigger box carrying the pickup's own script and SpinDaSlowly.
		GameObject pickup = Box(name, null, Vector3.zero, Vector3.one, true);
		pickup.AddComponent(script);
		pickup.AddComponent<SpinDaSlowly>();
		Engine.Prefab(pickup);
		return pickup;
	}

	static GameObject Gun(GameObject cam, string name, Type script, bool active)
	{
		// Placed at local (0.3, -0.3, 0.5) under the camera. WeaponBob's midpoint of -0.3 matches
		// that height. The sound clip takes the lowercased name, such as "spas12".
		GameObject gun = Make(name, cam, new Vector3(0.3f, -0.3f, 0.5f), active);
		Sound(gun, name.ToLower());
		gun.AddComponent<Animation>().clip = "Recoil";
		WeaponBob bob = gun.AddComponent<WeaponBob>();
		bob.midpoint = -0.3f;
		GameObject flash = Make("MuzzleFlash", gun, new Vector3(0, 0, 0.5f));
		flash.AddComponent<Renderer>().enabled = false;
		Component s = gun.AddComponent(script);
		// Set by reflection. GetField finds only public fields, so every gun script must declare
		// public mFlash and zHurtSounds.
		script.GetField("mFlash").SetValue(s, flash);
		script.GetField("zHurtSounds").SetValue(s, Clips("zhurt1", "zhurt2"));
		return gun;
	}

	// A UI object, with its script when it has one, known to the links by the field name given.
	static GameObject Button(GameObject parent, string name, string link, Type script, Vector3 at, bool active)
	{
		GameObject button = Make(name, parent, at, active);
		if (script != null) button.AddComponent(script);
		// A null link leaves the button out of links. Reusing a link name replaces the earlier
		// object.
		if (link != null) links[link] = button;
		return button;
	}

	// Fills each GameObject field left empty whose name the links know, as the inspector would.
	static void Link(Component c)
	{
		// Only fields of exactly type GameObject that are still empty are filled. A field already
		// set, or one whose name links does not contain, is left as it is.
		foreach (FieldInfo f in c.GetType().GetFields())
			if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null && links.ContainsKey(f.Name))
				f.SetValue(c, links[f.Name]);
	}

	static GameObject Make(string name, GameObject parent, Vector3 at, bool active = true)
	{
		var g = new GameObject(name);
		// The parent is set before localPosition so that the position is taken relative to the
		// parent.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = at;
		g.active = active;
		return g;
	}

	static GameObject Box(string name, GameObject parent, Vector3 at, Vector3 size, bool trigger)
	{
		GameObject box = Make(name, parent, at);
		BoxCollider collider = box.AddComponent<BoxCollider>();
		// The collider's size is in the object's local units and centred on it.
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Returns g so that calls can be chained around Button.
	/// </summary>
	static GameObject Sound(GameObject g, string clip)
	{
		g.AddComponent<AudioSource>().clip = new AudioClip(clip);
		return g;
	}

	static AudioClip[] Clips(params string[] names)
	{
		// Makes one clip per name, in the order given.
		return Array.ConvertAll(names, n => new AudioClip(n));
	}
}
