/*
 * Closes the shop when its button is pressed and returns to play. On press it clears the paused
 * flag on the player's PlayerVars and puts the time scale back to 1. It then turns the play
 * controls and HUD back on and hides every shop panel, label and arrow. Releasing the button only
 * clears TouchingCurrently.
 */
using UnityEngine;

[System.Serializable]
public class ExitShop : MonoBehaviour {
	public bool TouchingCurrently;
	public GameObject joystickSprite;
	public GameObject shootSprite;
	public GameObject jumpSprite;
	public GameObject shopSprite;
	public GameObject gunSprite;
	public GameObject pauseSprite;
	public GameObject crosshair;
	public GameObject shopOverlay;
	public GameObject borderItem;
	public GameObject hit;
	public GameObject steve;
	public GameObject left;
	public GameObject blank;
	public GameObject purchase;
	public GameObject shopitems;
	public GameObject right;
	public GameObject cost;
	public GameObject itemName;
	public GameObject exitShop;
	public GameObject tint;
	public GameObject panel;
	public virtual void Start() {
	}
	public virtual void OnPress(bool isDown) {
		if (isDown) {
			// The player object is looked up by name on each press, so it must be named exactly
			// "First Person Controller" and carry PlayerVars.
			var vars = (PlayerVars) GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
			vars.paused = false;
			Time.timeScale = 1;
			TouchingCurrently = false;
			// Draw the buttons, start the game
			joystickSprite.active = true;
			shootSprite.active = true;
			jumpSprite.active = true;
			crosshair.active = true;
			gunSprite.active = true;
			pauseSprite.active = true;
			steve.active = true;
			hit.active = true;
			panel.active = true;
			// Don't draw the shop
			left.active = false;
			purchase.active = false;
			blank.active = false;
			exitShop.active = false;
			right.active = false;
			shopitems.active = false;
			shopOverlay.active = false;
			tint.active = false;
			cost.active = false;
			itemName.active = false;
			borderItem.active = false;
			// shopSprite is the one shop object turned back on rather than off.
			shopSprite.active = true;
		}else if (!isDown) {
			TouchingCurrently = false;
		}
	}
}
