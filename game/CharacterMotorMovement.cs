using UnityEngine;

/// <summary>
/// A plain serializable settings holder for CharacterMotor, not a component; its defaults come
/// from the constructor.
/// </summary>
[System.Serializable]
public class CharacterMotorMovement {
	public float maxSpeed;

	public float maxGroundAcceleration;

	public float maxAirAcceleration;

	public float gravity;

	public float maxFallSpeed;

	public float jumpSpeed;

	public CharacterMotorMovement() {
		// The fastest the controller walks, at full input
		maxSpeed = 6;
		// How fast the horizontal speed may change on the ground, per second
		maxGroundAcceleration = 30;
		// How fast the horizontal speed may change in the air, per second
		maxAirAcceleration = 20;
		// How fast the controller falls faster, per second
		gravity = 20;
		// The fastest the controller may fall
		maxFallSpeed = 20;
		// The upward speed a jump starts with
		jumpSpeed = 7;
	}
}
