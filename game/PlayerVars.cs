/*
 * Holds the player's state and runs the round loop. Start runs an intro that hides the pistol, UI
 * and joystick, plays Blink, restores them, records the starting health and regen time, and spawns
 * the first wave. After the intro, each Update clamps health, advances the fades, starts a regen
 * check, checks for death and times insta-kill. UpdateHearts makes the heart icons match health.
 * Death runs FadeOut, which fades to black, stops movement, fades back and shows the death screen.
 * StartNextWave spawns copies of the zombie prefab around the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PlayerVars : MonoBehaviour
{
	/// <summary>
	/// heartN is shown only while health is at least N.
	/// </summary>
	public GameObject heart1;
	public GameObject heart2;
	public GameObject heart3;
	public GameObject heart4;
	public GameObject heart5;
	public GameObject heart6;
	public GameObject heart7;
	public GameObject heart8;
	public GameObject heart9;
	public GameObject heart10;
	/// <summary>
	/// The prefab that StartNextWave copies for each zombie.
	/// </summary>
	public GameObject ZombieFab;
	public GameObject instakilltop;
	/// <summary>
	/// Its AudioSource plays the hurt clip.
	/// </summary>
	public GameObject hurtobj;
	public AudioClip hurt;
	/// <summary>
	/// The centre for spawning, refreshed every frame after the intro.
	/// </summary>
	public Vector3 currentPos;
	public int health = 5;
	public int spawnRadius = 40;
	/// <summary>
	/// WaveCheck starts a wave only when this is 0. Nothing shown here changes it.
	/// </summary>
	public int currentlySpawned;
	public int currentWave;
	public int points;
	/// <summary>
	/// Health at the end of the intro, which is also the cap for regeneration.
	/// </summary>
	public int starthealth;
	/// <summary>
	/// Makes sure only one regen wait is pending at a time.
	/// </summary>
	public bool checkingregen;
	/// <summary>
	/// Setting this during a regen wait cancels that heal.
	/// </summary>
	public bool interruptregen;
	public int spacesRight;
	public int startregentime;
	public int spasAmmo = 200;
	public bool spas12;
	public Camera deadCamera;
	public Camera mainCamera;
	/// <summary>
	/// The wait before a heal: first regentime (20 s), then secondregentime (5 s) after each heal.
	/// </summary>
	public int regentime = 20;
	public int secondregentime = 5;
	public GameObject stevesDead;
	public GameObject deadTorch;
	public GameObject joystick;
	public bool dead;
	/// <summary>
	/// Makes Dead act once. dead is the state that is reported.
	/// </summary>
	public bool setDead;
	public GameObject steve;
	public GameObject deadButtons;
	public bool paused;
	public int pistolAmmo = 60;
	public int mp40Ammo = 60;
	public string currentGun = "Pistol";
	public bool mp40 = true;
	public bool AudioOn2 = true;
	public bool instaKill;
	/// <summary>
	/// Makes sure only one InstaStop timer runs for each activation.
	/// </summary>
	public bool instaStop;
	/// <summary>
	/// Read by Update every frame to advance the black plane's fade in one direction.
	/// </summary>
	public bool fadeto;
	public bool fadefrom;
	public bool donecutscene;
	public GameObject divider1;
	public GameObject divider2;
	public GameObject divider3;
	public GameObject divider4;
	public GameObject round;
	public GameObject roundnum;
	public int sensitivity;
	public GameObject shiftContainer;
	public GameObject hit;
	public GameObject scorenum;
	public GameObject ammonum;
	/// <summary>
	/// While set, RemoveLife does nothing.
	/// </summary>
	public bool invincible;
	private void Start()
	{
		// Resets time scale in case an earlier scene left it changed. Hearts are drawn at once,
		// before the intro finishes.
		Time.timeScale = 1f;
		StartCoroutine(StartStuff());
		UpdateHearts();
	}

	private IEnumerator StartStuff()
	{
		// These objects are kept in locals so they can be reactivated after the intro. Blink plays
		// at 0.5 s and is destroyed at 2.6 s, which is 78 frames of 1/30 s.
		GameObject pistol = GameObject.Find("Pistol");
		pistol.active = false;
		GameObject uiRoot = GameObject.Find("UI Root (2D)");
		uiRoot.active = false;
		GameObject joystick = GameObject.Find("Joystick");
		joystick.active = false;
		GameObject blink = GameObject.Find("Blink");
		yield return new WaitForSeconds(0.5f);
		blink.animation.Play();
		yield return new WaitForSeconds(2.1f);
		UnityEngine.Object.Destroy(blink);
		pistol.active = true;
		uiRoot.active = true;
		joystick.active = true;
		donecutscene = true;
		// With the default health of 5, starthealth becomes 5 here.
		starthealth = health;
		startregentime = regentime;
		currentPos = transform.position;
		// The first wave centres on currentPos, which was just set.
		StartNextWave();
		yield break;
	}

	private void Update()
	{
		// Before the intro ends, only UpdateHearts runs.
		if (donecutscene)
		{
			FixSpaces();
			if (health > 10)
			{
				// Health is capped at 10 because there are only ten hearts.
				health = 10;
			}
			if (starthealth > 10)
			{
				starthealth = 10;
			}
			if (fadeto)
			{
				FadeTo();
			}
			if (fadefrom)
			{
				FadeFrom();
			}
			// Started every frame, but the coroutine returns at once while checkingregen is set,
			// so at most one wait is ever pending.
			StartCoroutine(CheckRegenHealth());
			currentPos = transform.position;
			if (!setDead)
			{
				Dead();
			}
			if (instaKill)
			{
				// Shows the icon and starts a single 30 s timer until InstaStop clears the flags.
				instakilltop.active = true;
				if (!instaStop)
				{
					instaStop = true;
					StartCoroutine(InstaStop());
				}
			}
		}
		UpdateHearts();
	}

	/// <summary>
	/// Exactly one branch matches any health value. At 3, heart1 to heart3 are shown and the rest
	/// hidden. At 0 or below, all are hidden.
	/// </summary>
	public void UpdateHearts()
	{
		if (health >= 10)
		{
			heart10.active = true;
			heart9.active = true;
			heart8.active = true;
			heart7.active = true;
			heart6.active = true;
			heart5.active = true;
			heart4.active = true;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 9)
		{
			heart10.active = false;
			heart9.active = true;
			heart8.active = true;
			heart7.active = true;
			heart6.active = true;
			heart5.active = true;
			heart4.active = true;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 8)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = true;
			heart7.active = true;
			heart6.active = true;
			heart5.active = true;
			heart4.active = true;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 7)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = true;
			heart6.active = true;
			heart5.active = true;
			heart4.active = true;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 6)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = false;
			heart6.active = true;
			heart5.active = true;
			heart4.active = true;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 5)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = false;
			heart6.active = false;
			heart5.active = true;
			heart4.active = true;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 4)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = false;
			heart6.active = false;
			heart5.active = false;
			heart4.active = true;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 3)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = false;
			heart6.active = false;
			heart5.active = false;
			heart4.active = false;
			heart3.active = true;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 2)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = false;
			heart6.active = false;
			heart5.active = false;
			heart4.active = false;
			heart3.active = false;
			heart2.active = true;
			heart1.active = true;
		}
		if (health == 1)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = false;
			heart6.active = false;
			heart5.active = false;
			heart4.active = false;
			heart3.active = false;
			heart2.active = false;
			heart1.active = true;
		}
		if (health <= 0)
		{
			heart10.active = false;
			heart9.active = false;
			heart8.active = false;
			heart7.active = false;
			heart6.active = false;
			heart5.active = false;
			heart4.active = false;
			heart3.active = false;
			heart2.active = false;
			heart1.active = false;
			// This branch can run before the intro ends, because Update calls UpdateHearts outside
			// the donecutscene check.
			if (!setDead)
			{
				Dead();
			}
		}
	}

	private void Dead()
	{
		// setDead is set first, so later calls from Update or UpdateHearts do nothing. The hit
		// overlay is hidden.
		if (health <= 0)
		{
			setDead = true;
			dead = true;
			hit.active = false;
			StartCoroutine(FadeOut());
		}
	}

	public IEnumerator FadeOut()
	{
		// Fades to black for 2 s, stops movement through CantMove, fades back for 1.5 s, then
		// shows the Death texture and the dead buttons.
		fadeto = true;
		fadefrom = false;
		joystick.active = false;
		GameObject uiRoot = GameObject.Find("UI Root (2D)");
		uiRoot.active = false;
		steve.active = false;
		yield return new WaitForSeconds(2f);
		// Reaches every component on this object that has a CantMove method, such as
		// CharacterMotor.
		gameObject.SendMessage("CantMove");
		fadeto = false;
		fadefrom = true;
		yield return new WaitForSeconds(1.5f);
		GUITexture death = GameObject.Find("Death").GetComponent<GUITexture>();
		death.enabled = true;
		deadButtons.active = true;
		yield break;
	}

	private void FadeTo()
	{
		GameObject obj = GameObject.Find("CloseEyesPlane");
		Color color = obj.renderer.material.color;
		// Alpha rises by 1/0.15 per second, so it goes from 0 to 1 in 0.15 s, which is about 5
		// frames of 1/30 s.
		color.a += Time.deltaTime / 0.15f;
		obj.renderer.material.color = color;
	}

	private void FadeFrom()
	{
		GameObject obj = GameObject.Find("CloseEyesPlane");
		Color color = obj.renderer.material.color;
		color.a -= Time.deltaTime / 0.15f;
		obj.renderer.material.color = color;
	}

	public void StartNextWave()
	{
		// The wave number goes up first, so the first call is wave 1. Waves past 40 all spawn 30
		// zombies, each worth 170.
		currentWave++;
		float spawnCount = 0f;
		float zombieValue = 30f;
		if (currentWave == 1)
		{
			spawnCount = 1f;
		}
		else if (currentWave == 2)
		{
			spawnCount = 2f;
		}
		else if (currentWave == 3)
		{
			spawnCount = 2f;
		}
		else if (currentWave == 4)
		{
			spawnCount = 3f;
		}
		else if (currentWave == 5)
		{
			spawnCount = 3f;
			zombieValue = 40f;
		}
		else if (currentWave == 6)
		{
			spawnCount = 3f;
			zombieValue = 40f;
		}
		else if (currentWave == 7)
		{
			spawnCount = 4f;
			zombieValue = 40f;
		}
		else if (currentWave == 8)
		{
			spawnCount = 4f;
			zombieValue = 40f;
		}
		else if (currentWave == 9)
		{
			spawnCount = 4f;
			zombieValue = 50f;
		}
		else if (currentWave == 10)
		{
			spawnCount = 5f;
			zombieValue = 50f;
		}
		else if (currentWave == 11)
		{
			spawnCount = 5f;
			zombieValue = 50f;
		}
		else if (currentWave == 12)
		{
			spawnCount = 5f;
			zombieValue = 50f;
		}
		else if (currentWave == 13)
		{
			spawnCount = 6f;
			zombieValue = 60f;
		}
		else if (currentWave == 14)
		{
			spawnCount = 6f;
			zombieValue = 60f;
		}
		else if (currentWave == 15)
		{
			spawnCount = 6f;
			zombieValue = 60f;
		}
		else if (currentWave == 16)
		{
			spawnCount = 7f;
			zombieValue = 60f;
		}
		else if (currentWave == 17)
		{
			spawnCount = 7f;
			zombieValue = 70f;
		}
		else if (currentWave == 18)
		{
			spawnCount = 7f;
			zombieValue = 70f;
		}
		else if (currentWave == 19)
		{
			spawnCount = 8f;
			zombieValue = 70f;
		}
		else if (currentWave == 20)
		{
			spawnCount = 8f;
			zombieValue = 80f;
		}
		else if (currentWave == 21)
		{
			spawnCount = 8f;
			zombieValue = 80f;
		}
		else if (currentWave == 22)
		{
			spawnCount = 9f;
			zombieValue = 90f;
		}
		else if (currentWave == 23)
		{
			spawnCount = 9f;
			zombieValue = 90f;
		}
		else if (currentWave == 24)
		{
			spawnCount = 10f;
			zombieValue = 90f;
		}
		else if (currentWave == 25)
		{
			spawnCount = 10f;
			zombieValue = 100f;
		}
		else if (currentWave == 26)
		{
			spawnCount = 11f;
			zombieValue = 100f;
		}
		else if (currentWave == 27)
		{
			spawnCount = 12f;
			zombieValue = 100f;
		}
		else if (currentWave == 28)
		{
			spawnCount = 13f;
			zombieValue = 110f;
		}
		else if (currentWave == 29)
		{
			spawnCount = 14f;
			zombieValue = 110f;
		}
		else if (currentWave == 30)
		{
			spawnCount = 16f;
			zombieValue = 120f;
		}
		else if (currentWave == 31)
		{
			spawnCount = 17f;
			zombieValue = 120f;
		}
		else if (currentWave == 32)
		{
			spawnCount = 18f;
			zombieValue = 130f;
		}
		else if (currentWave == 33)
		{
			spawnCount = 19f;
			zombieValue = 130f;
		}
		else if (currentWave == 34)
		{
			spawnCount = 20f;
			zombieValue = 140f;
		}
		else if (currentWave == 35)
		{
			spawnCount = 21f;
			zombieValue = 140f;
		}
		else if (currentWave == 36)
		{
			spawnCount = 22f;
			zombieValue = 150f;
		}
		else if (currentWave == 37)
		{
			spawnCount = 23f;
			zombieValue = 150f;
		}
		else if (currentWave == 38)
		{
			spawnCount = 24f;
			zombieValue = 160f;
		}
		else if (currentWave == 39)
		{
			spawnCount = 25f;
			zombieValue = 160f;
		}
		else if (currentWave == 40)
		{
			spawnCount = 26f;
			zombieValue = 170f;
		}
		else if (currentWave > 40)
		{
			spawnCount = 30f;
			zombieValue = 170f;
		}
		// Each axis offset is drawn from ±spawnRadius. An offset within 10 of the player is
		// shifted by +20, so -5 becomes 15. Each axis therefore ends up at least 10 from the
		// player. Spawns are placed at y = 55.
		for (int i = 0; i < spawnCount; i++)
		{
			float spawnX = UnityEngine.Random.Range(currentPos.x - spawnRadius, currentPos.x + spawnRadius);
			float spawnZ = UnityEngine.Random.Range(currentPos.z - spawnRadius, currentPos.z + spawnRadius);
			if (spawnX >= currentPos.x - 10f && spawnX <= currentPos.x + 10f)
			{
				spawnX += 20f;
			}
			if (spawnZ >= currentPos.z - 10f && spawnZ <= currentPos.z + 10f)
			{
				spawnZ += 20f;
			}
			GameObject zombie = UnityEngine.Object.Instantiate(ZombieFab, new Vector3(spawnX, 55f, spawnZ), Quaternion.identity) as GameObject;
			// The zombie's name holds its value, such as "30", and Host.Show prints it.
			zombie.name = zombieValue.ToString();
		}
	}

	public void WaveCheck()
	{
		// Starts the next wave only once currentlySpawned is 0.
		if (currentlySpawned == 0)
		{
			StartNextWave();
		}
	}

	public void HurtSound()
	{
		hurtobj.audio.clip = hurt;
		// Swaps in the hurt clip and varies the pitch randomly between 0.95 and 1.05 on each play.
		hurtobj.audio.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
		hurtobj.audio.Play();
	}

	public IEnumerator CheckRegenHealth()
	{
		if (!checkingregen)
		{
			checkingregen = true;
			interruptregen = false;
			// Heals only if no interrupt came during the wait and health is below starthealth. At
			// health 3 of 5, heals happen at 20 s and again 5 s later.
			yield return new WaitForSeconds(regentime);
			if (!interruptregen && health < starthealth)
			{
				health++;
				UpdateHearts();
				ShiftRight();
				spacesRight++;
				regentime = secondregentime;
				checkingregen = false;
				UpdateHearts();
			}
			interruptregen = false;
			checkingregen = false;
		}
		yield break;
	}

	/// <summary>
	/// Insta-kill lasts 30 s from its first frame in Update.
	/// </summary>
	public IEnumerator InstaStop()
	{
		yield return new WaitForSeconds(30f);
		instaKill = false;
		instaStop = false;
		instakilltop.active = false;
		yield break;
	}

	public void ShiftRight()
	{
	}

	public void ShiftLeft()
	{
	}

	/// <summary>
	/// Adds distance points one at a time. Zero or a negative value adds nothing. The cap at 10 is
	/// applied later by Update.
	/// </summary>
	public void AddLife(int distance)
	{
		for (int i = 0; i < distance; i++)
		{
			health++;
			UpdateHearts();
		}
	}

	/// <summary>
	/// Removes one point unless the player is invincible. Reaching 0 makes UpdateHearts call Dead.
	/// </summary>
	public void RemoveLife()
	{
		if (!invincible)
		{
			health--;
			UpdateHearts();
		}
	}

	public void FixSpaces()
	{
	}
}
