/*
 * Pauses play on press. Like the gun switch, it clears all three guns' firing flags and muzzle
 * flashes. It then sets PlayerVars.paused, stops time with a time scale of zero and swaps the play
 * HUD for the pause menu. TouchedResume reverses the same set of objects.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedPause : MonoBehaviour
{

	public bool currentlyPaused;
	
	public float originalTime;
	
	public bool TouchingCurrently;
	
	public GameObject joystickSprite;
	
	public GameObject shootSprite;
	
	public GameObject jumpSprite;
	
	public GameObject shopSprite;
	
	public GameObject gunSprite;
	
	public GameObject pauseSprite;
	
	public GameObject pausedText;
	
	public GameObject resume;

	public GameObject crosshair;
	
	public GameObject AudioOn;
	
	public GameObject AudioOff;
	
	public GameObject hit;

	public GameObject mainmenu;
	
	public GameObject Pistol;
	
	public GameObject MP40;
	
	public GameObject Sensitivity;
	
	public GameObject SPAS12;
	
	public TouchedPause()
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
		Pistol scriptGunP = (Pistol)Pistol.GetComponent("Pistol");
		MP40 scriptGunM = (MP40)MP40.GetComponent("MP40");
		Spas12 scriptGunS = (Spas12)SPAS12.GetComponent("Spas12");
		
		// Update still runs at time scale zero, so without clearing shootbool a held shoot button
		// would keep starting shots and spending ammo while paused.
		scriptGunP.firing = false;
		scriptGunP.checkingcanshoot = false;
		scriptGunP.shootbool = false;
		
		scriptGunM.firing = false;
		scriptGunM.checkingcanshoot = false;
		scriptGunM.shootbool = false;
		
		scriptGunS.firing = false;
		scriptGunS.checkingcanshoot = false;
		scriptGunS.shootbool = false;
		
		scriptGunP.stopMuzzle();
		scriptGunM.stopMuzzle();
		scriptGunS.stopMuzzle();
		
		GameObject PlayerHandler = GameObject.Find("First Person Controller");
		 
		PlayerVars scriptPlayer = (PlayerVars)PlayerHandler.GetComponent(typeof(PlayerVars));
		
		scriptPlayer.paused = true;
		// With the time scale at zero, the scaled WaitForSeconds delays in the gun coroutines stop
		// advancing until resume sets it back to 1.
		Time.timeScale = 0;
		TouchingCurrently = true;
		
		// Only the audio button that matches the current sound state is shown, and TouchedAudio
		// swaps the two when pressed.
		if (scriptPlayer.AudioOn2)
		{
			AudioOn.active = true;
		}
		else
		{
			if(!scriptPlayer.AudioOn2)
			{
				AudioOff.active = true;
			}
		}
		
		resume.active = true;
		joystickSprite.active = false;
		shootSprite.active = false;
		jumpSprite.active = false;
		crosshair.active = false;
		mainmenu.active = true;
		Sensitivity.active = true;
		pausedText.active = true;
		shopSprite.active = false;
		gunSprite.active = false;
		hit.active = false;
		pauseSprite.active = false;
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
