/*
 * Reverses the pause menu on press. It clears PlayerVars.paused and sets the time scale back to 1.
 * It hides the menu items and both audio buttons, and shows the joystick, shoot, jump, shop, gun,
 * pause, hit and crosshair objects again.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedResume : MonoBehaviour
{

	public bool currentlyPaused;
	
	public float originalTime;
	
	public bool TouchingCurrently;
	
	public GameObject joystickSprite;
	
	public GameObject shootSprite;
	
	public GameObject jumpSprite;
	
	public GameObject shopSprite;
	
	public GameObject gunSprite;
	
	public GameObject hit;
	
	public GameObject pauseSprite;
	
	public GameObject pausedText;
	
	public GameObject AudioOn;
	
	public GameObject AudioOff;
	
	public GameObject resume;

	public GameObject Sensitivity;
	
	public GameObject crosshair;
	
	public GameObject mainmenu;
	
	public TouchedResume()
	{
		originalTime = 1;
	}
	
	public virtual void Start()
	{
		originalTime = Time.timeScale;
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
		currentlyPaused = false;
		
		GameObject PlayerHandler = GameObject.Find("First Person Controller");
		 
		PlayerVars scriptPlayer = (PlayerVars)PlayerHandler.GetComponent(typeof(PlayerVars));
		
		scriptPlayer.paused = false;
			// The time scale is set to 1 rather than to originalTime, so gun cooldowns and other
			// scaled waits resume at normal speed.
			Time.timeScale = 1;
		TouchingCurrently = true;
		
		resume.active = false;
		joystickSprite.active = true;
		hit.active = true;
		// Both audio buttons are hidden whichever one is showing, since TouchedPause turns on only
		// one.
		AudioOn.active = false;
		AudioOff.active = false;
		shootSprite.active = true;
		jumpSprite.active = true;
		Sensitivity.active = false;
		mainmenu.active = false;
		crosshair.active = true;
		pausedText.active = false;
		shopSprite.active = true;
		gunSprite.active = true;
		pauseSprite.active = true;
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
