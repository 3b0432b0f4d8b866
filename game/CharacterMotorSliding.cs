using UnityEngine;

/// <summary>
/// A plain serializable settings holder, not a component; its defaults come from the constructor.
/// </summary>
[System.Serializable]
public class CharacterMotorSliding {
	public bool enabled;

	public float slidingSpeed;

	public float sidewaysControl;

	// How much control the player has, 0 = none, 1 = full
	public float speedControl;

	public CharacterMotorSliding() {
		// Does this script currently respond to sliding?
		enabled = true;
		// How fast does the controller slide by default?
		slidingSpeed = 15;
		// How much control the player has, 0 = none, 1 = full
		sidewaysControl = 1;
		// How much control the player has, 0 = none, 1 = full
		speedControl = 0.4f;
	}
}
