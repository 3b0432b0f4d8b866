/*
 * Gives an object occasional random noises while the player is alive. Update starts Sound every
 * frame, but the doing flag lets only one Sound run per second. Each run picks a random clip and
 * pitch and plays it with a 1-in-20 chance.
 */
using UnityEngine;
using System.Collections;

public  class RandomZombieNoise : MonoBehaviour {
    public AudioClip[] walkSounds;
    public bool doing = false;
    public GameObject player;
    public PlayerVars playerVars;
    
    void Start () {
        player = GameObject.Find("First Person Controller");
        playerVars = player.GetComponent("PlayerVars") as PlayerVars;
    }
    
    void Update () {
        if(!playerVars.dead)StartCoroutine(Sound());    
    }
    IEnumerator Sound()
    {
    if(!doing)
        {
            doing = true;
            audio.clip = walkSounds[Random.Range(0, walkSounds.Length)];
            audio.pitch = Random.Range (0.8f, 1.3f);
            // The integer Random.Range excludes 21, giving values 1 to 20. Only 1 plays, so there
            // is about one sound every 20 seconds on average.
            var noise = Random.Range (1, 21);
            if(noise==1)audio.Play();
            yield return new WaitForSeconds(1);
            doing = false;
        }
    }
}
