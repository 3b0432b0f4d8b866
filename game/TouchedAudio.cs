/*
 * Toggles game sound on press. It flips PlayerVars.AudioOn2, sets the global AudioListener volume
 * to 0 or 1 to match, then swaps which of the AudioOn and AudioOff buttons is visible.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedAudio : MonoBehaviour
{
	
	public bool TouchingCurrently;
	
	public GameObject AudioOff;
	
	public GameObject AudioOn;

	public PlayerVars PlayVars;
	
	public virtual void Start()
	{
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
		PlayVars = (PlayerVars)GameObject.Find("First Person Controller").GetComponent("PlayerVars");
		
		TouchingCurrently = true;
			if (PlayVars.AudioOn2)
			{
				PlayVars.AudioOn2 = false;
				AudioListener.volume = 0;
			}
			else
			{
				if (!PlayVars.AudioOn2 )
				{
					PlayVars.AudioOn2 = true;
					AudioListener.volume = 1;
				}
			}
		// The swap depends on which button this script sits on, so the pressed one hides and the
		// other appears.
		if(gameObject.name == "AudioOff")
		{
		AudioOn.active = true;
		AudioOff.active = false;
		}
		if(gameObject.name == "AudioOn")
		{
		AudioOff.active = true;
		AudioOn.active = false;
		}
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
