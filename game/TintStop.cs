/*
 * Hides its own object 0.3 seconds of scaled time after it starts, so a tint shows only briefly.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TintStop : MonoBehaviour
{
	
	public virtual void Start()
	{
		StartCoroutine(StopTint());
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual IEnumerator StopTint()
	{
		yield return new WaitForSeconds(0.3f);
		gameObject.active = false;
	}
}
