/*
 * Runs the pistol's hitscan shot from the screen centre, drawing from PlayerVars.pistolAmmo.
 * Update starts a Shoot coroutine each frame that shootbool is set and ammo remains. It also draws
 * a debug ray along the aim and swaps damage for instaKill. The firing flag admits one shot per
 * cycle. After the shootTime wait, Shoot itself plays a randomly pitched gunshot and shows the
 * muzzle flash for 0.2 seconds. A zombie that survives the hit plays a random hurt clip. CanShoot,
 * guarded by checkingcanshoot, clears firing after reFireTime, which reopens the gate for the next
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class Pistol : MonoBehaviour {
public float shootTime = 0.5f;
public float damage = 10.0f;
public float velBack = 15;
public AudioClip[] zHurtSounds;
public float reFireTime = 3.0f;
public bool firing = false;
public GameObject mFlash;
public GUITexture shootButton;
public bool shootbool = false;
public float startDamage;

/// <summary>
/// Set while a CanShoot timer runs, so repeated calls cannot stack timers.
/// </summary>
public bool checkingcanshoot = false;

    void Start () 
    {
        startDamage = damage;
    }
    void Update () {
        GameObject fPC = GameObject.Find("First Person Controller");
        PlayerVars pVars = fPC.GetComponent("PlayerVars") as PlayerVars;
        
        // Coroutines started while firing is true raycast and then exit without effect.
        if(shootbool && pVars.pistolAmmo > 0)
        {
                StartCoroutine(Shoot());
        }
        
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
        // The ray is 1000 units long and appears only in the editor's Scene view.
        Debug.DrawRay(ray.origin, ray.direction * 1000, Color.yellow);
        
        // Damage is read after the shootTime wait, so this per-frame swap affects shots that are
        // already in flight.
        if(pVars.instaKill)
        {
            damage = 10000;
        }else
        {
            if(!pVars.instaKill)damage = startDamage;
        }
    }
        
        
    public void stopMuzzle()
    {
        mFlash.renderer.enabled = false;
    }
        
    IEnumerator Shoot() {
    
    Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
    RaycastHit hit = new RaycastHit();
    Vector3 dir = new Vector3();

        
     if(Physics.Raycast(ray, out hit)) {

        if(hit.transform.tag == "Enemy")
        {
            
            
            if(!firing)
            {
                firing = true;
                Recoil();
                // The hit was recorded before this wait. The damage below is applied to that same
                // collider shootTime seconds later.
                yield return new WaitForSeconds (shootTime);
                
                ZombieEnemy hitScript = hit.collider.GetComponent(typeof(ZombieEnemy)) as ZombieEnemy;
            
                // For example, health 100 and damage 10 gives 90.
                hitScript.health  = (int)(hitScript.health  - damage);
                
                
                StartCoroutine(hitScript.flashRed());
                
                
                hitScript.Points();
                
                
                
                dir = (hit.transform.position - transform.position).normalized;
                
                CharacterMotor charMotor = 
                hit.collider.GetComponent(typeof(CharacterMotor)) as CharacterMotor;
                
                if(hitScript.climbingwall)
                {
                    hitScript.shotstopclimbingwall();
                    charMotor.SetVelocity (dir * velBack);

                }else
                {
                    var myZ = transform.position.z;
                    var zombieZ = hit.collider.transform.position.z;
                    var distance = myZ - zombieZ;
                    // With velBack 15, a zombie at least 2 units away on z is pushed at 24 and a
                    // closer one at 15. A climbing zombie is always pushed at 15.
                    if(distance >= 2.0f || distance <= -2.0f)
                    {
                        charMotor.SetVelocity (dir * (velBack * 1.6f));
                    }else
                    {
                        charMotor.SetVelocity (dir * velBack);
                    }
                }
                
                // The float Random.Range gives a pitch between 0.8 and 1.3, so repeated shots
                // sound different.
                gameObject.audio.pitch = Random.Range (0.8f, 1.3f);
                gameObject.audio.Play();
               
                // The cooldown starts before the flash, so the 0.2 second flash runs inside
                // reFireTime rather than adding to it.
                StartCoroutine(CanShoot());
                mFlash.renderer.enabled = true;
                yield return new WaitForSeconds (0.2f);
                mFlash.renderer.enabled = false;
                
                // The hurt sound plays while health is above 0.
                if(hitScript.health > 0)
                {
                    // Health is checked only after the 0.2 second flash wait, so anything that
                    // changes health during that window counts too.
                    hit.transform.audio.clip = zHurtSounds[Random.Range(0, zHurtSounds.Length)];
                    hit.transform.audio.pitch = Random.Range (0.9f, 1.1f);
                    hit.transform.audio.Play();
                }
                
            }
        }else
        {
            // A collider without the Enemy tag but named HitZombie makes the call do nothing: no
            // ammo is spent and firing is unchanged.
            if(hit.transform.name != "HitZombie")
            {
                if(!firing)
                {
                
                    firing = true;
                    Recoil();
                    yield return new WaitForSeconds (shootTime);
                    gameObject.audio.pitch = Random.Range (0.8f, 1.3f);
                    gameObject.audio.Play();
                
                    StartCoroutine(CanShoot());
                    mFlash.renderer.enabled = true;
                    yield return new WaitForSeconds (0.2f);
                    mFlash.renderer.enabled = false;
                
                }
            }
        }
        
        
        
        
        
    }else
    {
        // A ray that hits nothing still spends a round, plays the shot and starts the cooldown.
        if(!firing)
        {
            firing = true;
            Recoil();
            yield return new WaitForSeconds (shootTime);
            gameObject.audio.pitch = Random.Range (0.8f, 1.3f);
            gameObject.audio.Play();
            
            StartCoroutine(CanShoot());
            mFlash.renderer.enabled = true;
            yield return new WaitForSeconds (0.2f);
            mFlash.renderer.enabled = false;
            
        }
    }
}
        
        
        
    /// <summary>
    /// The delay between shots comes from reFireTime here, added to shootTime in Shoot.
    /// </summary>
    IEnumerator CanShoot() {
        
        if(firing && !checkingcanshoot)
        {
            checkingcanshoot = true;
            yield return new WaitForSeconds (reFireTime);
            firing = false;
            checkingcanshoot = false;
        }
        
        
    }
    
    
        
    /// <summary>
    /// Plays the weapon's default animation and takes one pistol round.
    /// </summary>
    public void Recoil()
    {
        gameObject.animation.Play();
        
        GameObject fPC = GameObject.Find("First Person Controller");
        PlayerVars pVars = fPC.GetComponent("PlayerVars") as PlayerVars;
        pVars.pistolAmmo = pVars.pistolAmmo -1;
    }
}
