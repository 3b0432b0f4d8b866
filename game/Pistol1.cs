/*
 * Runs a pistol hitscan shot from the screen centre, spending PlayerVars.pistolAmmo. Update looks
 * up the player only while shootbool is set, and starts a Shoot coroutine each frame there is
 * ammo. The firing flag allows one shot per cycle. A shot spends a round, waits shootTime, damages
 * and knocks back a hit ZombieEnemy, then plays a pitched gunshot and a muzzle flash. CanShoot
 * clears firing after reFireTime. Damage is never changed here, so instaKill has no effect on this
 * weapon.
 */
using UnityEngine;
using System.Collections;

public class Pistol1 : MonoBehaviour {
public float shootTime = 0.5f;
public float damage = 10.0f;
public float velBack = 15;
public AudioClip[] zHurtSounds;
public float reFireTime = 3.0f;
public bool firing = false;
public GameObject mFlash;
public GUITexture shootButton;
/// <summary>
/// There is no startDamage field, since damage is never overwritten in this class.
/// </summary>
public bool shootbool = false;

    void Start () {
    
    }
    
    void Update () {
        
            // The player lookup happens only while the trigger is held, not on every frame.
            if(shootbool)
            {
            
            
                GameObject fPC = GameObject.Find("First Person Controller");
                PlayerVars pVars = fPC.GetComponent("PlayerVars") as PlayerVars;
        
                if(pVars.pistolAmmo > 0)
                {
                    StartCoroutine(Shoot());
                }
        
            }
    }
        
    IEnumerator Shoot() {
    
    Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
    RaycastHit hit= new RaycastHit();
    Vector3 dir= new Vector3();

        
     if(Physics.Raycast(ray, out hit)) {

        if(hit.transform.tag == "Enemy")
        {
            
            
            if(!firing)
            {
                firing = true;
                Recoil();
                // The raycast result was taken before this wait. Damage lands shootTime seconds
                // after the trigger.
                yield return new WaitForSeconds (shootTime);
                
                ZombieEnemy hitScript = hit.collider.GetComponent(typeof(ZombieEnemy)) as ZombieEnemy;
            
                // For example, health 100 with the default damage 10 gives 90.
                hitScript.health  = (int)(hitScript.health  - damage);
                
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
                    // With velBack 15, a zombie at least 2 units away on z gets speed 24 and a
                    // closer one gets 15. A climbing zombie gets 15.
                    if(distance >= 2.0f || distance <= -2.0f)
                    {
                        charMotor.SetVelocity (dir * (velBack * 1.6f));
                    }else
                    {
                        charMotor.SetVelocity (dir * velBack);
                    }
                }
                
                gameObject.audio.pitch = Random.Range (0.8f, 1.3f);
                gameObject.audio.Play();
               
                StartCoroutine(CanShoot());
                mFlash.renderer.enabled = true;
                // The flash lasts 0.5 seconds after an enemy hit or a miss, but 0.2 seconds after
                // hitting a non-enemy.
                yield return new WaitForSeconds (0.5f);
                mFlash.renderer.enabled = false;
                
                // The hurt sound plays while health is above 0. Integer Random.Range keeps the
                // clip index in bounds.
                if(hitScript.health > 0)
                {
                    hit.transform.audio.clip = zHurtSounds[Random.Range(0, zHurtSounds.Length)];
                    // The pitch varies between 0.9 and 1.1, so repeated hurt sounds differ
                    // slightly.
                    hit.transform.audio.pitch = Random.Range (0.9f, 1.1f);
                    hit.transform.audio.Play();
                }
                
            }
        }else
        {
            // Hitting scenery still costs a round and starts the cooldown.
            if(hit.transform.tag != "Enemy")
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
        if(!firing)
        {
            firing = true;
            Recoil();
            yield return new WaitForSeconds (shootTime);
            gameObject.audio.pitch = Random.Range (0.8f, 1.3f);
            gameObject.audio.Play();
            
            StartCoroutine(CanShoot());
            mFlash.renderer.enabled = true;
            yield return new WaitForSeconds (0.5f);
            mFlash.renderer.enabled = false;
            
        }
    }
}
        
        
    /// <summary>
    /// There is no checkingcanshoot guard. Each call that finds firing set waits on its own, and
    /// the first to finish clears the flag.
    /// </summary>
    IEnumerator CanShoot() {
        
        if(firing)
        {
            yield return new WaitForSeconds (reFireTime);
            firing = false;
        }
        
        
    }
        
    /// <summary>
    /// Called at trigger time, so the round is gone before the shootTime wait ends.
    /// </summary>
    public void Recoil()
    {
        gameObject.animation.Play();
        
        GameObject fPC = GameObject.Find("First Person Controller");
        PlayerVars pVars = fPC.GetComponent("PlayerVars") as PlayerVars;
        
        
        pVars.pistolAmmo = pVars.pistolAmmo -1;
    }
}
