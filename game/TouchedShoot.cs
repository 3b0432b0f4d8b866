/*
 * Routes the shoot button to whichever gun PlayerVars.currentGun names. A press sets that gun's
 * shootbool and a release clears it, while each gun's own Update fires as long as shootbool is
 * true. The MP40 also gets playAudio on press and stopAudio on release.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedShoot : MonoBehaviour
{
	public Pistol InputController;
	public MP40 InputController2;
	public Spas12 InputController3;
	
	public PlayerVars playerVars;
	
	public bool TouchingCurrently;
	
	public virtual void Start()
	{
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)// shoot true
		{
			// The player and gun components are found by object name on every press and release,
			// so they always refer to the gun active at that moment.
			playerVars = (PlayerVars)GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
			if(playerVars.currentGun == "Pistol")
				{
					InputController = (Pistol)GameObject.Find("Pistol").GetComponent(typeof(Pistol));
					
					InputController.shootbool = true;
				}
			if(playerVars.currentGun == "MP40")
				{
					InputController2 = (MP40)GameObject.Find("MP40").GetComponent(typeof(MP40));
					
					InputController2.shootbool = true;
					InputController2.playAudio();
				}
			if(playerVars.currentGun == "SPAS12")
				{
					// The shotgun object is found by the name Spas12, while currentGun holds the
					// string SPAS12.
					InputController3 = (Spas12)GameObject.Find("Spas12").GetComponent(typeof(Spas12));
					
					InputController3.shootbool = true;
				}
			
			TouchingCurrently = true;
		}
		else if (!isDown)// shoot false
		{
			// The release acts on the gun that is current when the button is released. The gun
			// switch, pause and shop clear every gun's shootbool, so a gun changed during a press
			// does not keep firing.
			playerVars = (PlayerVars)GameObject.Find("First Person Controller").GetComponent(typeof(PlayerVars));
			if(playerVars.currentGun == "Pistol")
				{
					InputController = (Pistol)GameObject.Find("Pistol").GetComponent(typeof(Pistol));
					
					InputController.shootbool = false;
				}
			if(playerVars.currentGun == "MP40")
				{
					InputController2 = (MP40)GameObject.Find("MP40").GetComponent(typeof(MP40));
					
					InputController2.shootbool = false;
					InputController2.stopAudio();
				}
			if(playerVars.currentGun == "SPAS12")
				{
					InputController3 = (Spas12)GameObject.Find("Spas12").GetComponent(typeof(Spas12));
					
					InputController3.shootbool = false;
				}
			
			TouchingCurrently = false;
		}
	}
}
