/*
 * A pickup that raises the player's starting health by one, up to 11, heals the player to the new
 * maximum, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class FullHp : MonoBehaviour {
	public bool doneonce;
	public bool hit;
	public int distance;
	public virtual void Start() {
	}
	public virtual void Update() {
		if (hit && !doneonce) {
			doneonce = true;
			var script = (PlayerVars) GameObject.Find("First Person Controller").GetComponent("PlayerVars");
			if (script.starthealth < 11) script.starthealth = script.starthealth + 1;
			// For example, starthealth 5 and health 3 gives starthealth 6, distance 3 and
			// AddLife(3).
			distance = script.starthealth - script.health;
			if (script.starthealth <= 11) script.AddLife(distance);
			Destroy(gameObject);
		}
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.collider.name == "First Person Controller") hit = true;
	}
}
