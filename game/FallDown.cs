/*
 * When the component starts, the motor's gravity and max fall speed are raised to 1000 for one
 * second, then put back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FallDown : MonoBehaviour {
	public virtual IEnumerator Start() {
		// The defaults are read before being overwritten, so they can be restored after the wait.
		var defGrav = ((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity;
		var defFall = ((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed;
		((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity = 1000;
		((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed = 1000;
		// WaitForSeconds runs on scaled time, so the fast fall lasts longer at a smaller time
		// scale.
		yield return new WaitForSeconds(1);
		((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.gravity = defGrav;
		((CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor))).movement.maxFallSpeed = defFall;
	}
}
