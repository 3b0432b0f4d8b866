/*
 * Turns a stored stick vector into movement and jump input for the CharacterMotor each frame.
 * sendIt stores the vector, and it stays until the next call.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]
public class FPSInputController : MonoBehaviour {
	CharacterMotor motor;
	public GUITexture jumpbutton;
	public bool jump;
	public Vector3 directionVector;
	public FPSInputController() {
		directionVector = Vector3.zero;
	}
	public virtual void Awake() {
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}
	public virtual void Update() {
		if (directionVector != Vector3.zero) {
			var directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			// The length is capped at 1 and then squared. For example, (3,0,4) becomes (0.6,0,0.8)
			// with length 1 and passes through unchanged, while a length of 0.5 becomes 0.25,
			// giving finer control near the centre.
			directionLength = Mathf.Min(1, directionLength);
			directionLength = directionLength * directionLength;
			directionVector = directionVector * directionLength;
		}
		// The rotation turns the local stick direction into world space.
		motor.inputMoveDirection = transform.rotation * directionVector;
		motor.inputJump = jump;
		// jump is cleared after use, so one request is one frame of jump input.
		jump = false;
	}
	public virtual void sendIt(Vector3 velocitynew) {
		directionVector = velocitynew;
	}
}
