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
            for(int _Index=0; _Index < Input.touchCount; _Index ++)
            {
            currentpos = Input.GetTouch(_Index).position;
            }
            Vector3 drag = (currentpos - startpos) * outerRadius;
            InputController.sendIt(new Vector3(drag.x, 0, drag.y));
		}
	}
	
	public virtual void OnPress(bool isDown)
	{
		if (isDown)
		{
            for(int _Index=0; _Index < Input.touchCount; _Index ++)
            {
            currentpos = Input.GetTouch(_Index).position;
            
            }
            
            if(firstpos == false && Input.touchCount > 0)
            {
            for(int _Index=0; _Index < Input.touchCount; _Index ++)
            {
            startpos = Input.GetTouch(_Index).position;
            }
            
            firstpos = true;
            }
		}
		else if (!isDown)
		{
		TouchingCurrently = false;
		startpos = new Vector3(0,0,0);
            
        currentpos = new Vector3(0,0,0);//not needed but can be used to show joystick on screen
        firstpos = false;
        InputController.sendIt(Vector3.zero);
		}
	}
}
