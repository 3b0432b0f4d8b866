/*
 * Drives one enemy that chases the object named "First Person Controller". Each frame while the
 * player lives, Update starts a group of named coroutines and then runs either the ground path
 * (getspeed, attack, lookAt, animate) or the wall path (the climb methods); the climbingwall flag
 * chooses between them. Most coroutines are started every frame but guard themselves with a bool
 * that is set on entry and cleared after a wait, so only one copy does real work at a time. attack
 * writes moveDirection and position, which ClimbWall reads, and Update writes speedcurrently,
 * which animate and HitWallMaybe read.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieEnemy : MonoBehaviour
{
	public GameObject target;
	public float moveSpeed = 5;
	public float climbSpeed = 2;
	public float damping = 6;
	public int health = 100;
	public float gravity = 5;
	public GUITexture hittexture;
	public bool currentlyhitting = false;
	public AudioClip  zDeathSound;
	public float velBack = 10;
	public Vector3 dir;
	public bool died = false;
	public int damage = 1;
	public Vector3 speedcurrently;
	public bool checkingrot = true;
	public float startspeed;
	public float startdamping;
	public bool gettingspeed = true;
	public bool gettingwallspeed;
	public bool climbingwall;
	public Vector3 moveDirection;
	public bool checkstuck;
	public bool checkingstuckonwall;
	public Vector3 position;
	public bool dontlookormove;
	public bool poshotoff;
	public bool falling;
	public bool checkstuck2;
	
	public GameObject FullHP;
	public GameObject InstaKill;
	public GameObject MaxAmmo;
	
	public PlayerVars playerVars;
	
	public Material redShell;
	public Transform body;		// the enemies body
	public Transform head;
	public Transform larm;
	public Transform rarm;
	public Transform rleg;
	public Transform lleg;

	
	public Material originalMaterial;


	public float flashTime = 0.5f;

	
   /// <summary>
   /// Start sets gettingwallspeed and, through its initial value, checkingrot, so HitWallMaybe is
   /// blocked for about 8 seconds (2 + 6) and getoffmyhead for about 2. After 2 seconds health is
   /// parsed from the object's name, and int.Parse throws if the name is not an integer.
   /// </summary>
   public virtual IEnumerator Start()
	{
		target = GameObject.Find("First Person Controller");
		hittexture = (GUITexture) GameObject.Find("Hit").GetComponent(typeof(GUITexture));
		playerVars = (PlayerVars) GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
		// Counts this enemy as spawned; die subtracts it again.
		playerVars.currentlySpawned = playerVars.currentlySpawned + 1;
		startspeed = moveSpeed;
		startdamping = damping;
		gettingwallspeed = true;
		yield return new WaitForSeconds(2);
		checkingrot = false;
		health = int.Parse(gameObject.name);
		yield return new WaitForSeconds(6);
		gettingwallspeed = false;
	}
   public virtual void Update()
	{
		if(!playerVars)
			playerVars = (PlayerVars) GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
		if(!playerVars.dead)
		{
			if(!died)
			{
				// These are started every frame and return at once while their own flag
				// (gettingwallspeed, checkstuck, falling, checkstuck2) shows a copy is already
				// running.
				StartCoroutine("HitWallMaybe");
				StartCoroutine("ImStuck");
				StartCoroutine("FellOffMap");
				StartCoroutine("UnknownStuck");
				if(climbingwall == true)
				{
				   climbattack();
					playerbelow();
				   actuallyclimbwall();
				   stopclimbingwall();
				   stuckonwall();
				   StartCoroutine("stuckonwallunder");
				}
				// This is tested again rather than joined with an else, so if stopclimbingwall or
				// stuckonwall cleared climbingwall above, the ground path also runs in the same
				// frame.
				if(!climbingwall)
				{
					StartCoroutine("getspeed");
					attack();
					lookAt();
					animate();
				}
				StartCoroutine("getoffmyhead");
				
			}
			// die is still started after died is set; its own died check keeps the death sequence
			// from repeating.
			StartCoroutine("die");
			CharacterController charactercontroller = (CharacterController) gameObject.GetComponent(typeof(CharacterController));
			// Only the x part of this velocity is read later, by animate and HitWallMaybe.
			speedcurrently = charactercontroller.velocity;
		}
		// Once the player is dead, each enemy steps forward once and is then destroyed at the end
		// of this frame.
		if(playerVars.dead)
		{
			animation.Play("ZombieIdle");
			CharacterController charactercontroller = (CharacterController) GetComponent(typeof(CharacterController));
           moveDirection = Vector3.forward;
           moveDirection = transform.TransformDirection(moveDirection);
           moveDirection *= moveSpeed;
           charactercontroller.Move(moveDirection * Time.deltaTime);
		   lookAt();
		   Destroy(gameObject);
		}
	}
   /// <summary>
   /// When the enemy is more than 2 units above the target, it is raised 1 unit each call. Example:
   /// target y 0, enemy y 2.5 gives 3.5, while enemy y 2 is left alone.
   /// </summary>
   public virtual void playerbelow()
	{
		if(target.transform.position.y + 2 >= transform.position.y)
		{
		}
		else
		{
			Vector3 position = transform.position;
			position.y = transform.position.y + 1;
			transform.position = position;
		}
	}
   public virtual void climbattack()
	{
	}
   /// <summary>
   /// Handles an enemy that is more than 10 units from the target along z in either direction. If
   /// its x then stays within 0.5 of its start over 15 seconds, it is moved to a random spot within
   /// 40 units of the target in x and z at height 50. Gravity and fall speed are raised to 1000 for
   /// one second and then restored.
   /// </summary>
   public virtual IEnumerator UnknownStuck()
	{
		if(!checkstuck2)
		{
			checkstuck2 = true;
			if(transform.position.z < target.transform.position.z - 10 || !(transform.position.z <= target.transform.position.z + 10))
			{
				float myX = transform.position.x;
				yield return new WaitForSeconds(15);
				float myXNow = transform.position.x;
				if(!(myXNow > myX + 0.5f) && !(myXNow < myX - 0.5f))
				{
					float randomX = Random.Range(target.transform.position.x - 40, target.transform.position.x + 40);
					float randomZ = Random.Range(target.transform.position.z - 40, target.transform.position.z + 40);
					Vector3 position = transform.position;
					position.x = randomX;
					position.z = randomZ;
					position.y = 50;
					transform.position = position;
					float defGrav = ((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity;
					float defFall = ((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed;
					((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity = 1000;
					((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed = 1000;
					yield return new WaitForSeconds(1);
					((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity = defGrav;
					((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed = defFall;
					falling = false;
				}
			}
			checkstuck2 = false;
		}
	}
   /// <summary>
   /// Handles an enemy below y = -100 by dropping it back near the target, with the same spread and
   /// one-second strong gravity as UnknownStuck. The falling flag stops the per-frame restarts from
   /// teleporting it again during that second.
   /// </summary>
   public virtual IEnumerator FellOffMap()
	{
		if(!(transform.position.y >= -100) && !falling)
		{
			falling = true;
			float randomX = Random.Range(target.transform.position.x - 40, target.transform.position.x + 40);
			float randomZ = Random.Range(target.transform.position.z - 40, target.transform.position.z + 40);
			Vector3 position = transform.position;
			position.x = randomX;
			position.z = randomZ;
			position.y = 50;
			transform.position = position;
			float defGrav = ((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity;
			float defFall = ((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed;
			((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity = 1000;
			((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed = 1000;
			yield return new WaitForSeconds(1);
			((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity = defGrav;
			((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed = defFall;
			falling = false;
		}
	}
   /// <summary>
   /// Ends the climb once the ClimbCheck child reports no contact. It undoes what actuallyclimbwall
   /// set: the motor is turned back on, the colliders are no longer triggers and the climb
   /// animation stops. Throws if the ClimbCheck child or its script is absent.
   /// </summary>
   public virtual void stopclimbingwall()
	{
		Transform climbCheck = transform.Find("ClimbCheck");
		ClimbCheck climbScript = (ClimbCheck) climbCheck.GetComponent(typeof(ClimbCheck));
		if(!climbScript.touching)
		{
			climbingwall = false;
			CharacterMotor charMotor = (CharacterMotor) GetComponent(typeof(CharacterMotor));
			charMotor.enabled = true;
			dontlookormove = false;
			animation.Stop("ZombieClimb");
			CharacterController charactercontroller = (CharacterController) GetComponent(typeof(CharacterController));
			charactercontroller.collider.isTrigger = false;
			gameObject.collider.isTrigger = false;
		}
	}
   /// <summary>
   /// Every 3 seconds, if x moved no more than 0.5 and the enemy is more than 10 units from the
   /// target on z, it is lifted. Example with player y 0: an enemy at 0.5 is in the ±0.95 band and
   /// rises to 2.0, and since that is above the player it rises again to 3.5. An enemy at 3 gets
   /// only the second lift (4.5), and one at -2 is not moved.
   /// </summary>
   public virtual IEnumerator ImStuck()
	{
		if(!checkstuck)
		{
			checkstuck = true;
			float myX = transform.position.x;
			yield return new WaitForSeconds(3);
			float myXNow = transform.position.x;
			if(!(myXNow > myX + 0.5f) && !(myXNow < myX - 0.5f))
			if(transform.position.z < target.transform.position.z - 10 || !(transform.position.z <= target.transform.position.z + 10))
			{
				float playerY = target.transform.position.y;
				float maxY = playerY + 0.95f;
				float minY = playerY - 0.95f;
				if(!(transform.position.y > maxY))
				if(!(transform.position.y < minY))
				{
					Vector3 position = transform.position;
					position.y += 1.5f;
					transform.position = position;
				}
				if(!(transform.position.y <= playerY))
				{
					Vector3 position = transform.position;
					position.y += 1.5f;
					transform.position = position;
				}
				checkstuck = false;
			}
			checkstuck = false;
		}
	}
   /// <summary>
   /// Leaves the wall with less work than stopclimbingwall: the collider trigger flags and the
   /// climb animation are left as they are.
   /// </summary>
   public virtual void shotstopclimbingwall()
	{
		climbingwall = false;
		dontlookormove = false;
		CharacterMotor charMotor = (CharacterMotor) GetComponent(typeof(CharacterMotor));
		charMotor.enabled = true;
	}
   /// <summary>
   /// Awards 50 to 69 points, since the int Random.Range excludes its upper bound. Pistol gives the
   /// full roll, MP40 gives half by integer division (67 gives 33), and SPAS12 gives 1.2 times the
   /// roll added and then truncated. Any other gun gives nothing.
   /// </summary>
   public virtual void Points()
	{
		int points = Random.Range(50, 70);
		PlayerVars playerVars = (PlayerVars) GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
		if(playerVars.currentGun == ("Pistol"))
		{
			playerVars.points = playerVars.points + points;
		}
		else
		{
			if(playerVars.currentGun == ("MP40"))
			{
				playerVars.points = playerVars.points + points / 2;
			}
			else
			{
				if(playerVars.currentGun == ("SPAS12"))
				{
					playerVars.points = (int)(playerVars.points + points * 1.2f);
				}
			}
		}
	}
   /// <summary>
   /// Moves the controller straight up at climbSpeed units per second with the CharacterMotor
   /// switched off. The colliders are made triggers while climbing, and stopclimbingwall turns them
   /// back.
   /// </summary>
   public virtual void actuallyclimbwall()
	{
		if(climbingwall)
		{
			moveDirection = Vector3.up;
			moveDirection *= climbSpeed;
			CharacterController charactercontroller = (CharacterController) GetComponent(typeof(CharacterController));
			charactercontroller.Move(moveDirection * Time.deltaTime);
			charactercontroller.collider.isTrigger = true;
			gameObject.collider.isTrigger = true;
			CharacterMotor charMotor = (CharacterMotor) GetComponent(typeof(CharacterMotor));
			charMotor.enabled = false;
			animation.Play("ZombieClimb");
		}
	}
   /// <summary>
   /// Every 2 seconds it picks new moveSpeed and damping values within 1.5 of their start values.
   /// Example: a start speed of 5 gives 3.5 to 6.5.
   /// </summary>
   public virtual IEnumerator getspeed()
	{
		if(gettingspeed)
		{
			gettingspeed = false;
			moveSpeed = Random.Range(startspeed - 1.5f, startspeed + 1.5f);
			damping = Random.Range(startdamping - 1.5f, startdamping + 1.5f);
			yield return new WaitForSeconds(2);
			gettingspeed = true;
		}
	}
   public virtual void lookAt()
	{
		if(!dontlookormove)
		{
			// Zeroing x and z keeps only the y and w parts, so the turn is about the vertical
			// axis. damping times deltaTime is the blend per frame, for example 6 at 60 fps moves
			// about a tenth of the way.
			Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
			rotation.x = 0;
			rotation.z = 0;
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
	}
   /// <summary>
   /// Moves forward at moveSpeed and then casts three 1.5-unit rays along moveDirection, at the
   /// enemy's height, 1 unit lower and 1 unit higher. The first ray to hit the player damages and
   /// pushes them, and sets currentlyhitting so the later rays skip; HitPlayer clears it after one
   /// second.
   /// </summary>
   public virtual void attack()
	{
		CharacterController charactercontroller = (CharacterController) GetComponent(typeof(CharacterController));
		moveDirection = Vector3.forward;
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= moveSpeed;
		charactercontroller.Move(moveDirection * Time.deltaTime);
		RaycastHit hit = default(RaycastHit);
		position = transform.position;
		CharacterMotor characterMotor;
		if(Physics.Raycast(position, moveDirection, out hit, 1.5f) && hit.collider.gameObject.name == "First Person Controller" && !currentlyhitting)
		{
			StartCoroutine("HitPlayer");
			RemovePlayerLife();
			dir = (hit.transform.position - transform.position).normalized;
			characterMotor = (CharacterMotor) hit.collider.GetComponent(typeof(CharacterMotor));
			characterMotor.SetVelocity(dir * velBack);
			currentlyhitting = true;
		}
		position.y = position.y - 1;
		CharacterMotor characterMotor2;
		if(Physics.Raycast(position, moveDirection, out hit, 1.5f) && hit.collider.gameObject.name == "First Person Controller" && !currentlyhitting)
		{
			StartCoroutine("HitPlayer");
			RemovePlayerLife();
			dir = (hit.transform.position - transform.position).normalized;
			characterMotor2 = (CharacterMotor) hit.collider.GetComponent(typeof(CharacterMotor));
			characterMotor2.SetVelocity(dir * velBack);
			currentlyhitting = true;
		}
		// Net +1 from the original height. This final position is the ray origin that ClimbWall
		// uses later.
		position.y = position.y + 2;
		CharacterMotor characterMotor3;
		if(Physics.Raycast(position, moveDirection, out hit, 1.5f) && hit.collider.gameObject.name == "First Person Controller" && !currentlyhitting)
		{
			StartCoroutine("HitPlayer");
			RemovePlayerLife();
			dir = (hit.transform.position - transform.position).normalized;
			characterMotor3 = (CharacterMotor) hit.collider.GetComponent(typeof(CharacterMotor));
			characterMotor3.SetVelocity(dir * velBack);
			currentlyhitting = true;
		}
	}
   public virtual void stuckonwall()
	{
		if(climbingwall)
		{
			// A negative local z means the target is behind the enemy's facing, so it drops off
			// the wall.
			Vector3 checkhorizontal = transform.InverseTransformPoint(target.transform.position);
			if(!(checkhorizontal.z >= 0))
			{
				poshotoff = true;
				shotstopclimbingwall();
			}
		}
	}
   /// <summary>
   /// Every 4 seconds, if it is still climbing but y changed by no more than 1, it is nudged 0.5 to
   /// 2.5 units along z. The int Random.Range(1, 3) returns only 1 or 2, which picks the direction.
   /// </summary>
   public virtual IEnumerator stuckonwallunder()
	{
		if(!checkingstuckonwall)
		{
			checkingstuckonwall = true;
			float myY = transform.position.y;
			yield return new WaitForSeconds(4);
			float myYNow = transform.position.y;
			float YMax = myY + 1;
			float YMin = myY - 1;
			if(climbingwall && !(myYNow > YMax) && !(myYNow < YMin))
			{
				float velBack2 = Random.Range(0.5f, 2.5f);
				int random = Random.Range(1, 3);
				if(random == 1)
				{
					Vector3 position = transform.position;
					position.z += velBack2;
					transform.position = position;
				}
				if(random == 2)
				{
					Vector3 position = transform.position;
					position.z -= velBack2;
					transform.position = position;
				}
			}
			checkingstuckonwall = false;
		}
	}
   /// <summary>
   /// Runs once after health reaches zero. It lowers the spawn count, lets PlayerVars check the
   /// wave, marks the ZombieHead child as dead (and throws if that child is missing), plays the
   /// death sound and a 0.8-second tip-over tween, and may drop a pickup. The object is destroyed
   /// after the tween's length.
   /// </summary>
   public virtual IEnumerator die()
	{
		if(health <= 0)
		{
			if(!died)
			{
				died = true;
				PlayerVars playerVars = (PlayerVars) GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
				playerVars.currentlySpawned = playerVars.currentlySpawned - 1;
				playerVars.WaveCheck();
				ZombieHead headScript = (ZombieHead) GetComponentInChildren(typeof(ZombieHead));
				headScript.died = true;
				audio.clip = zDeathSound;
				audio.Play();
				iTween.RotateTo(gameObject, new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 270, transform.eulerAngles.z + 72), 0.8f);
				iTween.MoveTo(gameObject, new Vector3(transform.position.x, transform.position.y - 1, transform.position.z), 0.8f);
				DropRandom();
				yield return new WaitForSeconds(0.8f);
				Destroy(gameObject,0);
			}
		}
	}
   /// <summary>
   /// Shows the hit overlay for 0.3 seconds. The following 0.7 seconds make a one-second cooldown
   /// before attack can hit again.
   /// </summary>
   public virtual IEnumerator HitPlayer()
	{
		hittexture.guiTexture.enabled = true;
		yield return new WaitForSeconds(0.3f);
		hittexture.guiTexture.enabled = false;
		yield return new WaitForSeconds(0.7f);
		currentlyhitting = false;
		animation.Play("ZombieAttack");
	}
   public virtual void RemovePlayerLife()
	{
		PlayerVars playerVars = (PlayerVars) GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
		playerVars.RemoveLife();
		playerVars.HurtSound();
		// Restarting the regeneration timer means a hit delays the player's health regeneration.
		playerVars.regentime = playerVars.startregentime;
		playerVars.interruptregen = true;
	}
   /// <summary>
   /// All six parts are set to redShell for flashTime seconds. Afterwards every part gets the
   /// body's material back, whatever it had before.
   /// </summary>
   public virtual IEnumerator flashRed()
    {
        body = transform.Find("Body");
        head = transform.Find("Head");
		larm = transform.Find("LeftArmJoint/Left_Arm");
		rarm = transform.Find("RightArmJoint/Right_Arm");
		lleg = transform.Find("RightLegJoint/Left_Foot");
		rleg = transform.Find("LeftLegJoint/Left_Foot");

        originalMaterial = body.renderer.material;

        body.renderer.material = redShell;
        head.renderer.material = redShell;
		larm.renderer.material = redShell;
		rarm.renderer.material = redShell;
		lleg.renderer.material = redShell;
		rleg.renderer.material = redShell;
        yield return new WaitForSeconds(flashTime);
        body.renderer.material = originalMaterial;
        head.renderer.material = originalMaterial;
		larm.renderer.material = originalMaterial;
		rarm.renderer.material = originalMaterial;
		lleg.renderer.material = originalMaterial;
		rleg.renderer.material = originalMaterial;
    }
   public virtual void animate()
	{
		if(!currentlyhitting)
		{
			// A walk is played when the x speed is at least 0.8 either way. Otherwise a reach is
			// played if the target is 2.5 or more units higher, for example x speed 0.3 with the
			// player 3 units up.
			if(speedcurrently.x >= 0.8f || !(speedcurrently.x > -0.8f))
			{
				animation.Play("ZombieWalk");
			}
			else
			{
				float distance = target.transform.position.y - transform.position.y;
				if(!(distance < 2.5f))
				{
					animation.Play("ZombieReach");
				}
				else
				{
					animation.Play("ZombieWalk");
				}
			}
		}
	}
   /// <summary>
   /// Every half second, if the x speed is within ±1.2, the enemy is treated as blocked and tries
   /// to start a climb.
   /// </summary>
   public virtual IEnumerator HitWallMaybe()
	{
		if(!gettingwallspeed)
		{
			gettingwallspeed = true;
			yield return new WaitForSeconds(0.5f);
			float newspeednow = speedcurrently.x;
			if(!(newspeednow > 1.2f) && !(newspeednow < -1.2f))
			ClimbWall();
			gettingwallspeed = false;
		}
	}
   /// <summary>
   /// A yaw change of 60 degrees or more within half a second pushes the enemy with world-forward
   /// velocity 10. DeltaAngle takes the short way round, so 350 to 40 counts as 50 (no push) while
   /// 10 to 80 counts as 70 (push).
   /// </summary>
   public virtual IEnumerator getoffmyhead()
	{
		if(!checkingrot)
		{
			checkingrot = true;
			int currentrot = (int)transform.eulerAngles.y;
			yield return new WaitForSeconds(0.5f);
			int nowrot = (int)transform.eulerAngles.y;
			if(Mathf.Abs(Mathf.DeltaAngle(currentrot, nowrot)) >= 60)
			{
				CharacterMotor charMotor = (CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor));
				charMotor.SetVelocity(Vector3.forward * 10);
			}
			checkingrot = false;
		}
	}
   public virtual void ClimbWall()
	{
		RaycastHit hit = default(RaycastHit);
		// Uses the position and moveDirection left by the last attack call. The 6-unit ray ignores
		// the player and other enemies.
		if(Physics.Raycast(position, moveDirection, out hit, 6) && hit.collider.gameObject.tag != "Player" && hit.collider.gameObject.tag != "Enemy" && hit.collider.gameObject.name != "First Person Controller")
		{
			// Turns toward the hit collider's transform position rather than toward the hit point.
			Quaternion rotation = Quaternion.LookRotation(hit.collider.transform.position - transform.position);
			rotation.x = 0;
			rotation.z = 0;
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			climbingwall = true;
		}
	}
   /// <summary>
   /// Rolls 1 to 100, and 95 or more (6 in 100) drops one of three pickups, each chosen with equal
   /// chance. A player with health below 2 always gets the full-health pickup.
   /// </summary>
   public virtual void DropRandom()
	{
		int random = Random.Range(1, 101);
		if(random >= 95)
		{
			int random2 = Random.Range(1, 4);
			if(playerVars.health < 2)
			random2 = 1;
			if(random2 == 1)
			{
				GameObject lifeKit = (GameObject) Instantiate(FullHP);
				lifeKit.transform.position = transform.position;
			}
			if(random2 == 2)
			{
				GameObject instaKill = (GameObject) Instantiate(InstaKill);
				instaKill.transform.position = transform.position;
			}
			if(random2 == 3)
			{
				GameObject maxAmmo = (GameObject) Instantiate(MaxAmmo);
				maxAmmo.transform.position = transform.position;
			}
		}
	}
}
