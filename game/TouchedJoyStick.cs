using System;
using UnityEngine;

[System.Serializable]
public class TouchedJoyStick : MonoBehaviour
{
    public FPSInputController InputController;
	
    public bool TouchingCurrently;
    
    public float outerRadius = 1;//sensitivity
    
    public Vector3 startpos;
    
    public bool firstpos;
    
    public Vector3 currentpos;//not needed but can be used to show joystick on screen
	
	public TouchedJoyStick()
	{
	    outerRadius = 1f;
	}
	
	public virtual void Start()
    {
        InputController = (FPSInputController)GameObject.Find("First Person Controller").GetComponent(typeof(FPSInputController));
    }
	
	public virtual void Update()
	{
		// While held, the drag from where the finger went down is the move: screen x to x, y to z.
		if (firstpos)
		{
            for(int i=0; i < Input.touchCount; i++)
            {
            currentpos = Input.GetTouch(i).position;
            }
            Vector3 drag = (currentpos - startpos) * outerRadius;
            InputController.sendIt(new Vector3(drag.x, 0, drag.y));
		}
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
            for(int i=0; i < Input.touchCount; i++)
            {
            currentpos = Input.GetTouch(i).position;
            
            }
            
            if(firstpos == false && Input.touchCount > 0)
            {
            for(int i=0; i < Input.touchCount; i++)
            {
            startpos = Input.GetTouch(i).position;
            }
            
            firstpos = true;
            }
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		startpos = Vector3.zero;
            
        currentpos = Vector3.zero;//not needed but can be used to show joystick on screen
        firstpos = false;
        InputController.sendIt(Vector3.zero);
		}
	}
}
