/*
 * Holds FPSInputController.jump true while the jump button is pressed and clears it on release.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedJump : MonoBehaviour
{
	public FPSInputController InputController;
	
	public bool TouchingCurrently;
	
	public virtual void Start()
	{
		// The controller is looked up once, by the object name First Person Controller.
		InputController = (FPSInputController)GameObject.Find("First Person Controller").GetComponent(typeof(FPSInputController));
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
		InputController.jump = true;
		TouchingCurrently = true;
		}
		else if (!isDown)
		{
		InputController.jump = false;//NEED THIS, CAUSED BUG WHERE JUMP WOULD CONTINUSLY MOVE PLAYER
		TouchingCurrently = false;
		}
	}
}
