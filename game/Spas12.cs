/*
 * Fires the shotgun from the screen centre while shootbool is set and PlayerVars.spasAmmo is above
 * zero. Update starts a Shoot coroutine every frame, but the shared firing flag lets only one shot
 * through at a time. Shoot sets firing, spends ammo through Recoil, waits shootTime, and applies
 * damage and knockback if an Enemy was hit. It then starts CanShoot, which clears firing after
 * reFireTime. Update also sets damage each frame, to 10000 or startDamage, according to
 * PlayerVars.instaKill.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Spas12 : MonoBehaviour
{
	public float shootTime = 0.5f;//time between each shot
	
	public float damage = 10;
	
	public float velBack = 15;
	
	public AudioClip[] zHurtSounds;
	
	public float reFireTime = 3;
	
	public bool firing = false;
	
	public GameObject mFlash;
	
	public GUITexture shootButton;
	
	public bool shootbool;
	
	public float startDamage;
	
	public bool checkingcanshoot;
	
	public virtual void Start()
	{
	// startDamage keeps the damage value from the start, so Update can restore it whenever
	// instaKill is off.
	startDamage = damage;
	}
	
	public virtual void Update()
	{		
	GameObject GunHandler = GameObject.Find("First Person Controller");
		 
	PlayerVars scriptGunHandler = (PlayerVars)GunHandler.GetComponent("PlayerVars");
	 
		if(shootbool && scriptGunHandler.spasAmmo > 0)
		{
		StartCoroutine(Shoot());
		}
		
		 Ray ray= Camera.main.ViewportPointToRay(new Vector3(0.5F,0.5F, 0));
		
		Debug.DrawRay(ray.origin,ray.direction*1000,Color.yellow);//ONLY VISIBLE IN EDITOR FOR TESTING!!!!
		
		// SET DAMAGE
		if (scriptGunHandler.instaKill == true)
		{
			damage = 10000f;
		}
		if (scriptGunHandler.instaKill == false)
		{
			damage = startDamage;
		}
	}
	
	public virtual void stopMuzzle()
	{
		mFlash.renderer.enabled = false;
	}
	
	public virtual IEnumerator Shoot()
	{	
		// raycasting
		Ray ray= Camera.main.ViewportPointToRay(new Vector3(0.5F,0.5F, 0));
		
		RaycastHit hitinfo = new RaycastHit();
		Vector3 force;
		
		if(Physics.Raycast(ray,out hitinfo))
		{
			
			// Enemy-tagged hits get damage and knockback. A non-Enemy object named HitZombie skips
			// the shot entirely, while other surfaces and misses only play the shot and spend
			// ammo.
			if(hitinfo.transform.tag == "Enemy")
			{
				
				
				if(firing == false)
				{
					firing = true;
					Recoil();
					// The target was picked when the shot began, so damage lands shootTime later
					// on that same enemy even if the view has moved.
					yield return new WaitForSeconds(shootTime);//bullet count delay i.e. time between each shot
					{
						ZombieEnemy hitScript = (ZombieEnemy)hitinfo.collider.GetComponent(typeof(ZombieEnemy));
						// The result is truncated to a whole number, so health 25 with damage 10
						// leaves 15.
						hitScript.health = (int)(hitScript.health - damage);
						hitScript.Points();
						StartCoroutine(hitScript.flashRed());
						force = (hitinfo.transform.position - this.transform.position).normalized;
						
						CharacterMotor charMotor = (CharacterMotor)hitinfo.collider.GetComponent(typeof(CharacterMotor));
						
						if(hitScript.climbingwall == true)
						{
						hitScript.shotstopclimbingwall();
						
						charMotor.SetVelocity(force * velBack);
						}
						else
						{
						float myZ = this.transform.position.z;
						float enemyZ = hitinfo.collider.transform.position.z;
						float difference = myZ - enemyZ;
							
							// Only the z distance is compared. With myZ 10 and enemyZ 11 the
							// difference is -1, so the close enemy is pushed at velBack * 1.6 (24
							// with the default 15) instead of 15.
							if(difference >= 2 || difference <= -2)
							{
							charMotor.SetVelocity(force * velBack);
							}
							else
							{
							charMotor.SetVelocity(force * (velBack * 1.6f));
							}
						}
						
						this.gameObject.audio.pitch = Random.Range(0.8f,1.3f);
						this.gameObject.audio.Play();
						// CanShoot starts only after the shootTime wait, so with the defaults a
						// new shot can begin 0.5 + 3 = 3.5 seconds after the last one started.
						StartCoroutine(CanShoot());
						
						mFlash.renderer.enabled = true;
						yield return new WaitForSeconds(0.2f);
						mFlash.renderer.enabled = false;
						
						// This is checked after the 0.2 second flash, so a zombie killed by this
						// hit plays no hurt sound.
						if(hitScript.health > 0)//IF HLATH IS ABOVE 0 THEN ZOMBIE IS NOT DEAD, PLAY HIT SOUND
							{
							hitinfo.transform.audio.clip = zHurtSounds[Random.Range(0,zHurtSounds.Length)];
							hitinfo.transform.audio.pitch = Random.Range(0.9f,1.1f);
							hitinfo.transform.audio.Play();//zombies play hit sound
							}
					}
				}
				
			}
			else if(hitinfo.transform.name != "HitZombie")
			{
				if(firing == false)
				{
					firing = true;
					Recoil();
					yield return new WaitForSeconds(shootTime);//bullet count delay i.e. time between each shot
					{
						this.gameObject.audio.pitch = Random.Range(0.8f,1.3f);
						this.gameObject.audio.Play();
						StartCoroutine(CanShoot());
						
						mFlash.renderer.enabled = true;
						yield return new WaitForSeconds(0.2f);
						mFlash.renderer.enabled = false;
					}
				}
			}
		}
			else
			{
				if(firing == false)
				{
					firing = true;
					Recoil();
					yield return new WaitForSeconds(shootTime);//bullet count delay i.e. time between each shot
					{
						this.gameObject.audio.pitch = Random.Range(0.8f,1.3f);
						this.gameObject.audio.Play();
						StartCoroutine(CanShoot());
						
						mFlash.renderer.enabled = true;
						yield return new WaitForSeconds(0.2f);
						mFlash.renderer.enabled = false;
					}
				}
			}
	}
	
	public virtual IEnumerator CanShoot()
	{
		if(firing == true && checkingcanshoot == false)
		{
			checkingcanshoot = true;
			// checkingcanshoot stops a second CanShoot from overlapping and clearing firing early.
			// The gun switch, pause and shop reset both flags.
			yield return new WaitForSeconds(reFireTime);//bullet count delay i.e. time between each shot
			firing = false;
			checkingcanshoot = false;
		}
	}
	
	public virtual void Recoil()
	{
		this.gameObject.animation.Play();
		
		// take away one bullet
		GameObject GunHandler = GameObject.Find("First Person Controller");
		 
		PlayerVars scriptGunHandler = (PlayerVars)GunHandler.GetComponent("PlayerVars");
		
		// Ammo is taken as soon as the shot begins, before the shootTime wait.
		scriptGunHandler.spasAmmo = scriptGunHandler.spasAmmo - 1;
    }
}
