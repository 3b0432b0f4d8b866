/*
 * Opens the shop on press. Like pause, it clears all three guns' firing state and muzzle flashes,
 * sets PlayerVars.paused and stops time with a time scale of zero. It then hides the play HUD and
 * shows the shop items, the arrows, and the purchase and exit buttons.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedShop : MonoBehaviour
{
	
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
	
	public GameObject steve;
	
	public GameObject left;
	
	public GameObject blank;
	
	public GameObject purchase;
	
	public GameObject right;
	
	public GameObject exitShop;
	
	public GameObject panel;
	
	public GameObject hit;
	
	public GameObject cost;
	
	public GameObject itemName;
	
	public GameObject shopitems;
	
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
		
		// Update keeps running at time scale zero, so clearing shootbool stops a held shoot button
		// from starting shots and spending ammo while the shop is open.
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
		// With time stopped, gun cooldowns and other scaled waits are frozen until the time scale
		// is raised again.
		Time.timeScale = 0;
		TouchingCurrently = true;
		joystickSprite.active = false;
		shootSprite.active = false;
		jumpSprite.active = false;
		crosshair.active = false;
		gunSprite.active = false;
		hit.active = false;
		pauseSprite.active = false;
		// steve and panel are hidden along with the play HUD, and the shop button itself is hidden
		// last so it cannot be pressed again while the shop is open.
		steve.active = false;
		panel.active = false;
		left.active = true;
		purchase.active = true;
		blank.active = true;
		exitShop.active = true;
		cost.active = true;
		itemName.active = true;
		right.active = true;
		shopitems.active = true;
		shopOverlay.active = true;
		borderItem.active = true;
		shopSprite.active = false;
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
