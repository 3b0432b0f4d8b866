using UnityEngine;

[System.Serializable]
public class StartSet : MonoBehaviour {
	public virtual void Start() {
		Set();
	}
	public virtual void Update() {
	}
	public virtual void Set() {
		var size = Screen.width;
		// Shifts x by the gap between 856 and the screen width; an 800-pixel-wide screen moves it
		// right by 56.
		var tempX = 856 - size;
		var inc = tempX * 0.759f;
		var pos = transform.localPosition.x + tempX;
		var temppos = transform.localPosition;
		var tempPos = temppos.x = pos;
		transform.localPosition = temppos;
	}
}
