/*
 * Spins the object about its local z axis by turnSpeed degrees every frame.
 */
using UnityEngine;

[System.Serializable]
public class SpinDaSlowly : MonoBehaviour
{
	public float turnSpeed = 1;
	public virtual void Start()
	{
		
	}
	
	public virtual void Update()
	{
		transform.Rotate(0,0,turnSpeed);
		
	}
}
