/*
 * Bobs the object's local height in a sine wave around midpoint while the player's input direction
 * is non-zero, and sets it back to midpoint when input stops. Each physics step advances the phase
 * timer by bobbingSpeed radians, wrapping at 2π.
 */
using UnityEngine;

[System.Serializable]
public class WeaponBob : MonoBehaviour
{
	
	private float timer;

	public float bobbingSpeed;
	
	public float bobbingAmount;
	
	public float midpoint;
	
	public WeaponBob()
	{
		bobbingSpeed = 0.18f;
		bobbingAmount = 0.2f;
		midpoint = 2.0f;
	}
	
	public FPSInputController fpscript;
    public GameObject fpobject;

    private float waveslice;
    private float horizontal;
    private float vertical;
    private float totalAxes;

    private float translateChange;
	
	public virtual void FixedUpdate()
	{
		waveslice = 0;
        // The controller is fetched from fpobject on every step, so fpobject must be assigned.
        fpscript = (FPSInputController)fpobject.GetComponent(typeof(FPSInputController));
        
        Vector3 speedVec = fpscript.directionVector;
        horizontal = speedVec.x;
        vertical = speedVec.z;

        if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0)
        {
            // Resetting the phase makes the next bob start from sin(0) = 0, which is exactly
            // midpoint.
            timer = 0.0f;
        }
        else
        {
            waveslice = Mathf.Sin(timer);
            timer = timer + bobbingSpeed;
            if (timer > Mathf.PI * 2)
            {
                timer = timer - (Mathf.PI * 2);
            }
        }
        if (waveslice != 0.0f)
        {
            // The offset scales with input size, capped at 1. For example, with timer 1.57, sin is
            // about 1. With amount 0.2 and input (0.5, 0, 0.3), totalAxes is 0.8, so y = 2.0 +
            // 0.16 = 2.16.
            translateChange = waveslice * bobbingAmount;
            totalAxes = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
            totalAxes = Mathf.Clamp (totalAxes, 0.0f, 1.0f);
            translateChange = totalAxes * translateChange;
            
            float wobbly = midpoint + translateChange;
            Vector3 pos = transform.localPosition;
            pos.y = wobbly;
            transform.localPosition = pos;
            
            
        }
        else
        {
            float wobbly = midpoint;
            Vector3 pos = transform.localPosition;
            pos.y = wobbly;
            transform.localPosition = pos;
        }
	}
}
