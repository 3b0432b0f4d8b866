/*
 * Sets touchingplayer while a collider named First Person Controller stays in this trigger, and
 * clears it when any collider leaves.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TouchingPlayer : MonoBehaviour
{
	
	public bool touchingplayer;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerStay(Collider other)
	{
	if(other.name == "First Person Controller")
		{
			touchingplayer = true;
		}
	}
	
	public virtual void OnTriggerExit()
	{
		touchingplayer = false;
	}
}
