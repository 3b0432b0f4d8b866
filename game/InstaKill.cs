/*
 * When the player touches it, it sets the instaKill flag and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class InstaKill : MonoBehaviour {
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.collider.name == "First Person Controller") {
			var script = (PlayerVars) GameObject.Find("First Person Controller").GetComponent("PlayerVars");
			// If the flag is already set, the pickup stays in the scene.
			if (script.instaKill == false) {
				script.instaKill = true;
				Destroy(gameObject);
			}
		}
	}
}
