/*
 * Pins this object to z zero every frame, leaving x and y unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ConstantZ : MonoBehaviour {
	public virtual void Start() {
	}
	public virtual void Update() {
		var position = transform.position;
		position.z = 0;
		transform.position = position;
	}
}
