/*
 * On press, shows a tint, restores normal time and loads build scene 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedMainMenu : MonoBehaviour
{
	
	public bool TouchingCurrently;
	
	public GameObject tint;

	public virtual void Start()
	{
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
		tint.active = true;
		TouchingCurrently = true;
		// Pause and shop leave the time scale at zero, and the time scale is global across scene
		// loads.
		Time.timeScale = 1;
			Application.LoadLevel(0);
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
