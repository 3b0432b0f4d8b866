/*
 * Moves this object's local x to minus twice the gap between the jump and shoot buttons.
 */
using UnityEngine;

[System.Serializable]
public class JoyStickPosition : MonoBehaviour {
	public GameObject Jump;
	public GameObject Shoot;
	public float shootPos;
	public float jumpPos;
	public virtual void Start() {
		jumpPos = Jump.transform.localPosition.x;
		shootPos = Shoot.transform.localPosition.x;
		var gap = jumpPos - shootPos;
		var position = transform.localPosition;
		// For example, jump at 300 and shoot at 200 give a gap of 100, so x becomes -200.
		position.x = -(gap * 2);
		transform.localPosition = position;
	}
	public virtual void Update() {
	}
}
