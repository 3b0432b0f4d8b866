/*
 * Drives the game from text commands, with no screen or device. Start registers the levels, resets
 * time scale and volume, clears input and loads Menu. Execute turns each command into a simulated
 * touch, a button press, a mouse move, fixed 1/30 s frames, a random seed, or a text snapshot. The
 * touch lives in finger and down, which Step hands to Engine before every frame. Show walks
 * Engine.Objects to report the visible UI, the GUI elements, the player's stats and each zombie's
 * position relative to the camera.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: it loads level 0, runs frames of 1/30 s, takes typed touches and prints with
/// `show` what the screen shows.
/// </summary>
public static class Host
{
	/// <summary>
	/// Every simulated frame lasts this long, and wait turns seconds into frames with it: "wait 1"
	/// gives round(1 / (1/30)) = 30 steps.
	/// </summary>
	const float Frame = 1 / 30f;
	/// <summary>
	/// The single simulated touch. Put starts it in the Began phase, and after the first Step it
	/// becomes Stationary.
	/// </summary>
	static Touch finger;
	/// <summary>
	/// Decides whether Step passes finger to Engine or passes no touches at all.
	/// </summary>
	static bool down;
	/// <summary>
	/// Mouse deltas that the mouse command sets for exactly one Step and then zeroes.
	/// </summary>
	static float mouseX, mouseY;

	/// <summary>
	/// The levels are registered before Menu is loaded by name. The result of TakeSounds is thrown
	/// away here, so it does not appear in the first show report.
	/// </summary>
	public static void Start()
	{
		Levels.Register();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		down = false;
		Engine.SetInput(null, 0, 0);
		Engine.LoadLevel("Menu");
		Engine.TakeSounds();
	}

	public static void Execute(string line, TextWriter output)
	{
		// Empty entries are removed, so repeated spaces do no harm, and a blank line returns
		// without doing anything.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "press":
				// Both coordinates must be given (four words) for them to be used. Otherwise the
				// touch lands at (100,100).
				Put(w.Length > 3 ? new Vector2(Number(w[2]), Number(w[3])) : new Vector2(100, 100));
				Press(w[1], true, output);
				break;
			case "touch":
				Put(new Vector2(Number(w[1]), Number(w[2])));
				break;
			case "drag":
				var to = new Vector2(Number(w[1]), Number(w[2]));
				// The delta is measured from the previous position. A drag from (100,100) to
				// (130,100) gives (30,0) for one Moved frame.
				finger.deltaPosition = to - finger.position;
				finger.position = to;
				finger.phase = TouchPhase.Moved;
				Step();
				break;
			case "release":
				// Lifting takes effect in Engine straight away, with no frame stepped.
				down = false;
				Engine.SetInput(null, 0, 0);
				if (w.Length > 1) Press(w[1], false, output);
				break;
			case "mouse":
				mouseX = Number(w[1]);
				mouseY = Number(w[2]);
				Step();
				// Zeroed after one frame so that later frames do not keep turning the view.
				mouseX = mouseY = 0;
				break;
			case "wait":
				// A very short wait can round to zero frames: "wait 0.01" is 0.3 frames, which
				// rounds to 0.
				for (int i = Mathf.RoundToInt(Number(w[1]) / Frame); i > 0; i--) Step();
				break;
			case "seed":
				// Fixes UnityEngine.Random so that wave spawn positions repeat from one run to the
				// next.
				UnityEngine.Random.seed = (int)Number(w[1]);
				break;
			case "show":
				output.Write(Show());
				break;
			default:
				output.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same way whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Starts a new touch and gives it to Engine at once, without stepping a frame.
	/// </summary>
	static void Put(Vector2 at)
	{
		down = true;
		finger = new Touch { position = at, phase = TouchPhase.Began };
		Engine.SetInput(new[] { finger }, 0, 0);
	}

	static void Press(string name, bool isDown, TextWriter output)
	{
		GameObject button = GameObject.Find(name);
		// The button's script receives OnPress true on press and false on release. A name that is
		// not found is reported instead.
		if (button) button.SendMessage("OnPress", isDown);
		else output.WriteLine("nothing shown is named " + name);
	}

	static void Step()
	{
		Engine.SetInput(down ? new[] { finger } : null, mouseX, mouseY);
		Engine.Step(Frame);
		// Began and Moved are each seen for one frame only. After that the touch holds still until
		// the next drag.
		finger.phase = TouchPhase.Stationary;
		finger.deltaPosition = new Vector2(0, 0);
	}

	public static string Show()
	{
		var s = new StringBuilder();
		s.AppendLine("level " + Application.loadedLevelName);
		var shown = new StringBuilder();
		var gui = new StringBuilder();
		foreach (GameObject g in Engine.Objects)
		{
			// The top-level ancestor's name decides whether g counts as shown UI. Inactive objects
			// are skipped next.
			Transform root = g.transform;
			while (root.parent != null) root = root.parent;
			if (!g.activeInHierarchy) continue;
			if (root.name == "UI Root (2D)" || root.name == "Joystick" || root.name == "DeadButtons") shown.Append(" " + g.name);
			// A GUI texture is listed only while it is enabled. A GUI text is listed with its text
			// whether or not it is enabled.
			if (g.guiTexture && g.guiTexture.enabled) gui.Append(" " + g.name);
			if (g.guiText) gui.Append(" " + g.name + " \"" + g.guiText.text + "\"");
		}
		s.AppendLine("shown:" + shown);
		s.AppendLine("gui:" + gui);
		GameObject player = GameObject.Find("First Person Controller");
		if (player)
		{
			var v = player.GetComponent<PlayerVars>();
			s.AppendLine(string.Format(CultureInfo.InvariantCulture,
				"player: health {0} of {1}, points {2}, wave {3}, gun {4}, ammo pistol {5} mp40 {6} spas {7}, instaKill {8}, paused {9}, dead {10}",
				v.health, v.starthealth, v.points, v.currentWave, v.currentGun, v.pistolAmmo, v.mp40Ammo, v.spasAmmo, v.instaKill, v.paused, v.dead));
			// Pitch is read from the main camera's local x rotation. The player's own transform is
			// used when there is no main camera.
			Transform eye = Camera.main ? Camera.main.transform : player.transform;
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "at {0} heading {1:F0} pitch {2:F0}",
				player.transform.position, player.transform.eulerAngles.y, Signed(eye.localEulerAngles.x) + 0));
			foreach (GameObject g in Engine.Objects)
			{
				var zombie = g.GetComponent<ZombieEnemy>();
				if (!zombie || !g.activeInHierarchy) continue;
				Vector3 d = g.transform.position - eye.position;
				// The angle from +z toward +x, minus the camera's yaw. A zombie lying along +x,
				// seen with yaw 0, gives atan2(1,0) = 90.
				float bearing = Signed((float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg - eye.eulerAngles.y);
				s.AppendLine(string.Format(CultureInfo.InvariantCulture, "zombie {0}: health {1}, distance {2:F1}, bearing {3:F0}",
					g.name, zombie.health, d.magnitude, bearing));
			}
		}
		s.AppendLine("volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
		// Lists the sounds returned by Engine.TakeSounds, separated by spaces.
		s.AppendLine("sounds: " + string.Join(" ", Engine.TakeSounds()));
		return s.ToString();
	}

	// An angle in -180..180.
	static float Signed(float degrees)
	{
		// In C#, % keeps the sign of the left operand: 370 becomes 10, -190 stays -190 and then
		// gains 360 to give 170, and 200 becomes -160.
		degrees %= 360;
		return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
	}
}
