using UnityEngine;

/// <summary>
/// Moves the CharacterController each frame: the horizontal velocity heads for the input
/// direction at the movement's maximum speed, gravity pulls it down, and a jump leaves the ground.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour {
	// Does this script currently take input?
	public bool canControl = true;

	// The world direction to move in, length 0 to 1; set by FPSInputController
	[System.NonSerialized]
	public Vector3 inputMoveDirection = Vector3.zero;

	// Is a jump asked for?
	[System.NonSerialized]
	public bool inputJump = false;

	public CharacterMotorMovement movement = new CharacterMotorMovement();

	public CharacterMotorSliding sliding = new CharacterMotorSliding();

	Vector3 velocity;
	CharacterController controller;

	void Awake() {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}

	void Update() {
		bool grounded = controller.isGrounded;
		Vector3 desired = canControl ? inputMoveDirection * movement.maxSpeed : Vector3.zero;
		RaycastHit hit;
		Vector3 groundNormal = grounded && Physics.Raycast(transform.position, Vector3.down, out hit, controller.height) ? hit.normal : Vector3.up;
		// On ground steeper than the slope limit the controller slides down it.
		if (grounded && sliding.enabled && groundNormal.y < Mathf.Cos(controller.slopeLimit * Mathf.Deg2Rad)) {
			Vector3 downhill = new Vector3(groundNormal.x, 0, groundNormal.z).normalized;
			Vector3 side = Vector3.Cross(downhill, Vector3.up);
			desired = downhill * sliding.slidingSpeed
				+ side * (Vector3.Dot(desired, side) * sliding.sidewaysControl)
				+ downhill * (Vector3.Dot(desired, downhill) * sliding.speedControl);
		}
		float acceleration = grounded ? movement.maxGroundAcceleration : movement.maxAirAcceleration;
		Vector3 horizontal = Vector3.MoveTowards(new Vector3(velocity.x, 0, velocity.z), new Vector3(desired.x, 0, desired.z), acceleration * Time.deltaTime);
		velocity.x = horizontal.x;
		velocity.z = horizontal.z;
		if (grounded && canControl && inputJump) {
			velocity.y = movement.jumpSpeed;
		}
		velocity.y = Mathf.Max(velocity.y - movement.gravity * Time.deltaTime, -movement.maxFallSpeed);
		controller.Move(velocity * Time.deltaTime);
		// Landing stops the fall.
		if (controller.isGrounded && velocity.y < 0) {
			velocity.y = 0;
		}
	}

	public void SetVelocity(Vector3 velocity) {
		this.velocity = velocity;
	}

	// Sent by PlayerVars.FadeOut when the player dies.
	void CantMove() {
		canControl = false;
	}
}
