/*
 * Shifts local x once at start by 856 minus the screen width.
 */
using UnityEngine;

[System.Serializable]
public class StartSet : MonoBehaviour {
	public virtual void Start() {
		Set();
	}
	public virtual void Update() {
	}
	public virtual void Set() {
		// For example, a screen width of 800 moves the object 56 to the right.
		var shift = 856 - Screen.width;
		var position = transform.localPosition;
		position.x += shift;
		transform.localPosition = position;
	}
}
