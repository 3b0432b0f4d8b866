/*
 * Cycles the active gun on press among the guns owned, in the order Pistol, MP40, SPAS12, then
 * back to Pistol, skipping guns not bought. Before switching it clears every gun's firing,
 * checkingcanshoot and shootbool flags and hides their muzzle flashes. A gun switched away in the
 * middle of a shot can then fire again when it is brought back.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedGunSwitch1 : MonoBehaviour
{
	
	public bool TouchingCurrently;
	
	public GameObject Pistol;
	
	public GameObject MP40;
	
	public GameObject SPAS12;

	public virtual void Start()
	{
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
		Pistol scriptGunP = (Pistol)Pistol.GetComponent("Pistol");
		MP40 scriptGunM = (MP40)MP40.GetComponent("MP40");
		Spas12 scriptGunS = (Spas12)SPAS12.GetComponent("Spas12");
		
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
		
		
		audio.Play();
		TouchingCurrently = true;
		
		// THIS WAY ONLY THE GUN YOU ALREADY BOUGHT BECOME ACTIVE
		GameObject PlayerHandler = GameObject.Find("First Person Controller");
		 
		PlayerVars scriptPlayer = (PlayerVars)PlayerHandler.GetComponent("PlayerVars");
		
		// currentGun is matched as a string. From Pistol it picks MP40 if owned, else SPAS12, and
		// stays on Pistol if neither is owned. From MP40 it goes to SPAS12 if owned, else to
		// Pistol. From SPAS12 it always returns to Pistol. For example, owning only the SPAS12,
		// presses go Pistol, SPAS12, Pistol. Any other value leaves the guns as they are.
		if (scriptPlayer.currentGun == "Pistol")
		{
			// NO MORE THAN ONE GUN
			if(scriptPlayer.mp40 == true)
			{
				Pistol.active = false;
				MP40.active = true;
				scriptPlayer.currentGun = "MP40";
			}
			else
			{
				if(scriptPlayer.spas12 == true)
				{
				Pistol.active = false;
				SPAS12.active = true;
				scriptPlayer.currentGun = "SPAS12";
				}
			}
		}
		else
		{
			if (scriptPlayer.currentGun == "MP40")
			{
				if(scriptPlayer.spas12 == true)
				{
				MP40.active = false;
				SPAS12.active = true;
				scriptPlayer.currentGun = "SPAS12";
				}
				else
				{
				MP40.active = false;
				Pistol.active = true;
				scriptPlayer.currentGun = "Pistol";
				}
			}
			else
			{
				if (scriptPlayer.currentGun == "SPAS12")
				{
				SPAS12.active = false;
				Pistol.active = true;
				scriptPlayer.currentGun = "Pistol";
				}
			}
		}
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
