/*
 * Forwards a press on a shop arrow to shopHandler as TouchedLeft or TouchedRight, chosen by this
 * object's name, and plays a click.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedArrow : MonoBehaviour
{
	
	public bool TouchingCurrently;
	
	public GameObject shopHandler;

	public bool canclick;
	
	public TouchedArrow()
	{
		canclick = true;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
			// canclick blocks repeat messages until release, so one press sends only one message.
			if (canclick)
			{
			canclick = false;
			audio.Play();
			if(gameObject.name == "Left")
				{
					shopHandler.SendMessage("TouchedLeft");
				}
			if(gameObject.name == "Right")
				{
					shopHandler.SendMessage("TouchedRight");
				}
			TouchingCurrently = true;
		}
		}
		else if (!isDown)
		{
		canclick = true;
		TouchingCurrently = false;
		}
	}
}
