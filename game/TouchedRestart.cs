/*
 * Restarts play. On press it plays a click, shows restartTint and reloads the Game scene half a
 * second later.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TouchedRestart : MonoBehaviour
{
	
	public bool TouchingCurrently;
	
	public GameObject restartTint;

	public virtual void Start()
	{
	}
	
	public virtual IEnumerator OnPress(bool isDown)
	{
		if (isDown)
		{
		TouchingCurrently = true;
		
		// SOUND FOR RESTART PUSH
		audio.Play();
		
		// TINT RELATED ----------------------------------------------------
		restartTint.active = true;
		
		
		// SCENE SWITCH RELATED ------------------------------------------------
		yield return new WaitForSeconds(0.5f);
		// The delay runs in scaled time, so the load happens only if the time scale is above zero
		// when the button is pressed.
		Application.LoadLevel("Game");
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
