/*
 * Starts the game from the menu. On press it plays a click, shows a tint and loads the Loading
 * scene half a second later.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TouchedPlay : MonoBehaviour
{
	
	public bool TouchingCurrently;
	
	public GameObject tint;

	public virtual void Start()
    {
	// This resets time to normal speed in case the menu was reached from a paused game, which also
	// lets the half-second wait below complete.
	Time.timeScale = 1;
    }
	
	public virtual IEnumerator OnPress(bool isDown)
	{
		if (isDown)
		{
		TouchingCurrently = true;
		
		// SOUND FOR PLAY PUSH
		audio.Play();
		
		// TINT RELATED ----------------------------------------------------
		tint.active = true;
		
		
		// SCENE SWITCH RELATED ------------------------------------------------
		yield return new WaitForSeconds(0.5f);
			Application.LoadLevel("Loading");
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
