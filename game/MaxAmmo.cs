/*
 * A pickup that, when the First Person Controller enters its trigger, tops up all three ammo
 * counts and destroys itself.
 */
using UnityEngine;

public class MaxAmmo : MonoBehaviour {

    void Start () {
    
    }
    
    void Update () {
    
    }
    
    void OnTriggerEnter(Collider other)
    {
        if(other.collider.name == "First Person Controller")
        {
            PlayerVars pVars = GameObject.Find("First Person Controller").GetComponent("PlayerVars") as PlayerVars;
            // Each count is raised only up to its cap. For example, 350 pistol rounds stay at 350.
            if(pVars.pistolAmmo < 300) pVars.pistolAmmo = 300;
            if(pVars.mp40Ammo < 900) pVars.mp40Ammo = 900;
            if(pVars.spasAmmo < 200) pVars.spasAmmo = 200;
            Destroy(this.gameObject);
        }
    }
}
