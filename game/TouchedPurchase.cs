/*
 * On press, plays a click and sends a TouchedPurchase message to shopHandler. Release only clears
 * TouchingCurrently.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchedPurchase : MonoBehaviour
{
	
	public bool TouchingCurrently;
	
	public GameObject shopHandler;
	
	public GameObject tint;

	public virtual void Start()
	{
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
		audio.Play();
		shopHandler.SendMessage("TouchedPurchase");
		TouchingCurrently = true;
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		}
	}
}
