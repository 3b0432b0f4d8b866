/*
 * Fires a hitscan automatic weapon from the screen centre and spends PlayerVars.mp40Ammo. Each
 * frame that shootbool is set and ammo is above zero, Update starts a Shoot coroutine. The firing
 * flag lets only one of these coroutines act per shot cycle. A shot spends a round through Recoil,
 * waits shootTime, then damages and knocks back a ZombieEnemy if one was hit, and CanShoot clears
 * firing after reFireTime. Update also sets damage to 10000 or back to startDamage each frame,
 * depending on instaKill.
 */
using UnityEngine;
using System.Collections;

public class MP40 : MonoBehaviour {
public float shootTime = 0.5f;
public float damage = 10.0f;
public float velBack = 15;
public AudioClip[] zHurtSounds;
public float reFireTime = 3.0f;
public bool firing = false;
public GameObject mFlash;
public GUITexture shootButton;
public bool shootbool = false;
/// <summary>
/// Copied from damage in Start, so Update can restore the normal damage once instaKill turns off.
/// </summary>
public float startDamage;

/// <summary>
/// True while a CanShoot timer is waiting. A second CanShoot call then exits without starting
/// another timer.
/// </summary>
public bool checkingcanshoot = false;

    void Start () 
    {
        startDamage = damage;
    }
    void Update () {
        GameObject fPC = GameObject.Find("First Person Controller");
        PlayerVars pVars = fPC.GetComponent("PlayerVars") as PlayerVars;
        // A coroutine starts every frame while this holds. Any that start while firing is true
        // still raycast, then do nothing more.
        if(shootbool && pVars.mp40Ammo > 0)
        {
            StartCoroutine(Shoot());
        }
        
            // The shot reads damage only after its shootTime wait. A shot fired just before
            // instaKill changes therefore uses the new value.
            if(pVars.instaKill)
            {
                damage = 10000;
            }else
            {
                if(!pVars.instaKill)damage = startDamage;
            }
    }
        
        
    IEnumerator Shoot() {
    
    Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
    RaycastHit hit = new RaycastHit();
    Vector3 dir = new Vector3();
        
    // Every branch spends ammo and starts the cooldown, whether it hits an enemy, hits something
    // else or hits nothing, but only the enemy branch deals damage.
    if(Physics.Raycast(ray, out hit)) {

        if(hit.transform.tag == "Enemy")
        {
            
            
            if(!firing)
            {
                firing = true;
                Recoil();
                yield return new WaitForSeconds (shootTime);
                
                ZombieEnemy hitScript = hit.collider.GetComponent(typeof(ZombieEnemy)) as ZombieEnemy;
            
                // For example, health 100 and damage 10 gives 90. With instaKill on, 10000 drives
                // health far below zero. The cast truncates any fraction.
                hitScript.health  = (int)(hitScript.health  - damage);

                
                hitScript.Points();
                
                
                StartCoroutine(hitScript.flashRed());
                
                // Knockback points from the weapon towards the zombie and is normalized, so its
                // speed depends only on the velBack factors below.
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
                    // Only the z offset is compared. With velBack 15, a climbing zombie gets speed
                    // 15, one at least 2 units away on z gets 34.5, and a closer one gets 22.5.
                    if(distance >= 2.0f || distance <= -2.0f)
                    {
                        charMotor.SetVelocity (dir * (velBack * 2.3f));
                    }else
                    {
                        charMotor.SetVelocity (dir * (velBack * 1.5f));
                    }
                }
                // With the defaults, shots are spaced shootTime plus reFireTime apart, here 0.5 +
                // 3.0 = 3.5 seconds.
                StartCoroutine(CanShoot());
            }
        }else
        {
            if(hit.transform.tag != "Enemy")
            {
                if(!firing)
                {
                    firing = true;
                    Recoil();
                    yield return new WaitForSeconds (shootTime);
                    StartCoroutine(CanShoot());
                    
                    
                }
            }
        }
        
        
        
        
        
    }else
    {
        if(!firing)
        {
            firing = true;
            Recoil();
            yield return new WaitForSeconds (shootTime);
            StartCoroutine(CanShoot());
            
            
        }
    }
}

    public void stopMuzzle()
    {
        mFlash.renderer.enabled = false;
    }
        
        
    IEnumerator CanShoot() {
        
        // Only the first call while firing is set waits and clears the flags. Overlapping calls
        // return at once.
        if(firing && !checkingcanshoot)
        {
            checkingcanshoot = true;
            yield return new WaitForSeconds (reFireTime);
            firing = false;
            checkingcanshoot = false;
        }
        
        
    }
        
    public void Recoil()
    {
        
        // Runs at trigger time, before the shootTime wait, so the round is spent even if the
        // damage step never runs.
        gameObject.animation.Play();
        
        GameObject fPC = GameObject.Find("First Person Controller");
        PlayerVars pVars = fPC.GetComponent("PlayerVars") as PlayerVars;
        pVars.mp40Ammo = pVars.mp40Ammo - 1;
    }
        
    /// <summary>
    /// These two methods switch sound and muzzle flash together. Nothing in this class calls them.
    /// </summary>
    public void playAudio()
    {
        gameObject.audio.Play();
        mFlash.renderer.enabled = true;
    }
    
    public void stopAudio()
    {
        gameObject.audio.Stop();
        mFlash.renderer.enabled = false;
    }
}
