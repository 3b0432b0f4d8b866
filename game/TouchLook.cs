/*
 * Tilts this object's local pitch from finger drags on the right half of the screen, reading dead,
 * paused and a 1–5 sensitivity level from a PlayerVars found in Start. goneup keeps the summed
 * pitch so the total stays inside ±87 degrees.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Touch Look")]
public class TouchLook : MonoBehaviour {
	public PlayerVars playerVars;
	public float sensitivityX = 5F;
	public float sensitivityY = 5F;
	public bool invertX = false;
	public bool invertY = false;
	public float allowed;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public Vector3 touchpos;
	public Vector3 v3 = Vector3.zero;
	public float screensizex;
	public float goneup;

	void Start()
	{
		// Start must run before Update, and the object named "First Person Controller" must carry
		// a PlayerVars.
		playerVars = GameObject.Find("First Person Controller").GetComponent<PlayerVars>();
		screensizex = Screen.width;
		// A 1080-pixel-wide screen gives 540; touches left of it are ignored.
		allowed = (screensizex / 2);
	}

	void Update ()
	{
		if (!playerVars.dead && !playerVars.paused) {
			// Levels outside 1–5 keep the previous sensitivity, initially 5.
			if (playerVars.sensitivity == 1) {
				sensitivityX = 1;
				sensitivityY = 1;
			}
			if (playerVars.sensitivity == 2) {
				sensitivityX = 3;
				sensitivityY = 3;
			}
			if (playerVars.sensitivity == 3) {
				sensitivityX = 5;
				sensitivityY = 5;
			}
			if (playerVars.sensitivity == 4) {
				sensitivityX = 7;
				sensitivityY = 7;
			}
			if (playerVars.sensitivity == 5) {
				sensitivityX = 10;
				sensitivityY = 10;
			}

			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; ++i) //i = index of the finger on the screen (starts at 0)
				{
					touchpos = Input.GetTouch(i).position;
					if (Input.touches[i].phase == TouchPhase.Moved &&  touchpos.x >= allowed)
					{
						//moving the finger around
						Vector2 deltaPosition = Input.touches[i].deltaPosition;
						float euler_x = deltaPosition.y * sensitivityY * Time.deltaTime;

						// Dragging up gives a negative step unless invertY is set.
						euler_x = invertY ? euler_x : euler_x * -1;

						// Wrap value to stay within a 360 degree range
						while (euler_x > 180) euler_x -= 360;
						while (euler_x < -180) euler_x += 360;

						// Vertical rotation (up and down)
						euler_x = Mathf.Clamp(euler_x, -80, 80);

						goneup += euler_x;


						// If goneup is 85 and the step is 3, goneup becomes 88, so the step is
						// taken back out and no rotation is applied.
						if (goneup > -87 && goneup < 87)
						{
							transform.localEulerAngles += new Vector3(euler_x, 0, 0);
						}
						else
						{
							goneup -= euler_x;
						}



					}   
				}
			}
		}
	}
}
