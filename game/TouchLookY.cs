/*
 * Turns the object about its vertical axis while a finger drags on the right half of the screen,
 * at a speed set from the player's settings each frame.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Touch Look")]
public class TouchLookY : MonoBehaviour {

  public PlayerVars playerVars;
  public float sensitivityX = 10F;
  public float sensitivityY = 10F;
  public bool invertX;
  public bool invertY;
  public float minimumY = -60F;
  public float maximumY = 60F;

  public float allowed;
  public Vector3 touchpos;
  public float screensizex;

  void Start() {
    playerVars = GameObject.Find("First Person Controller").GetComponent<PlayerVars>();
    screensizex = Screen.width;
    // Only touches at or right of this x drive the look; a screen 1920 wide gives 960.
    allowed = (screensizex / 2);
  }
	
  void Update() {
    if( !playerVars.dead && !playerVars.paused) {
      // Settings 1 to 5 give speeds 3, 6, 10, 15 and 20; any other value keeps the last speed.
      if( playerVars.sensitivity == 1) {
        sensitivityX = 3;
        sensitivityY = 3;
      }
      if( playerVars.sensitivity == 2) {
        sensitivityX = 6;
        sensitivityY = 6;
      }
      if( playerVars.sensitivity == 3) {
        sensitivityX = 10;
        sensitivityY = 10;
      }
      if( playerVars.sensitivity == 4) {
        sensitivityX = 15;
        sensitivityY = 15;
      }
      if( playerVars.sensitivity == 5) {
        sensitivityX = 20;
        sensitivityY = 20;
      }
      if(Input.touchCount > 0 ) {
        for(int i=0; i<Input.touchCount; i++) {
          touchpos = Input.GetTouch(i).position;

          if( Input.touches[i].phase == TouchPhase.Moved && touchpos.x >= allowed) {
            Vector2 fdelta = Input.touches[i].deltaPosition;
            // A 20 pixel drag at speed 10 over 0.02 s gives 4 degrees, negated unless invertX is
            // set.
            float flookLeftRight = (fdelta.x * sensitivityX) * Time.deltaTime;
            flookLeftRight = invertX ? flookLeftRight : flookLeftRight * -1;
            transform.localEulerAngles = transform.localEulerAngles + 
              new Vector3(0, flookLeftRight, 0);
          }
        }
      }
    }
  }
}
