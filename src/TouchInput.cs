/*
 * Turns camera look from touch drags. It tracks one finger that began above the bottom third of
 * the screen and adds its movement to rotationX and rotationY. Those angles are clamped per
 * vehicle and applied to the helicopter, jeep, bike or on-foot camera, again every frame while
 * Time.timeScale is 1, even with no touch. OnMouseDrag feeds the same two angles from the mouse.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {

	public float rotationY ;
	public float rotationX ;
	public Camera cam;
	public GameObject hero;
	public Camera camHelicoptor;
	public Camera camJeep;
	public Camera camBike;
	public static bool IsButtonPressed = false;

	Touch _touch;
	public int touchIndex;
	private bool mouseDown;
	private float offsetX;
	private float offsetY;
	private float XrotationSpeed = 1.0f;
	private float YrotationSpeed = 1.0f;
	/// <summary>
	/// -1 means no finger is tracked; otherwise it holds the tracked touch's fingerId.
	/// </summary>
	public int fingerId = -1;

	void Update () {

		// Zoom slows horizontal look from 1.5 to 0.5.
		if (ZoomButton.IsZoom) {
			XrotationSpeed = 0.5f;
			YrotationSpeed = 0.3f;
		} else {
			XrotationSpeed = 1.5f;
		}

		YrotationSpeed = 1.5f;
		
		
		
		
		
		Debug.Log("Touch Count:" + Input.touchCount);
		if(Input.touchCount > 0)//if there are any touches on the screen
		{
			Touch[] touches = Input.touches;
			
			if(fingerId == -1)
				//not trakcing any finger therfore find first 'TouchPhase.Began' and initialize it
			{
				Debug.Log("get first touch");
				for(int i=0; i<touches.Length; i++)
				{
					Touch t = touches[i];
					if(t.phase == TouchPhase.Began)
					{
						Debug.Log(t.position + " |-| " + Screen.height);
						// Screen y grows upward from the bottom, so on a 1920-pixel-high screen
						// touches below 640 are ignored for look.
						if(t.position.y > Screen.height/3){
							touchIndex = i;
							_touch = t;
							fingerId = _touch.fingerId;
							Debug.Log("Touch Begin, Settig Fingerid:" + fingerId);
							break;
						}
					}
				}
			}
			
			// _touch is the copy refreshed at the end of the previous frame, so rotation uses that
			// frame's phase and delta.
			if(fingerId > -1 && fingerId == _touch.fingerId && _touch.phase == TouchPhase.Moved)
				//its the same starting touch, so find it but make sure that it has moved
			{
				if(_touch.position.y > Screen.height/3)
				{
					
					rotationX +=  _touch.deltaPosition.x * XrotationSpeed;
					rotationY += _touch.deltaPosition.y * YrotationSpeed;
					
					// Angles keep accumulating while paused, but cameras move only at
					// Time.timeScale 1.
					if (Time.timeScale == 1) {
						if (FPS.IsInHelicoptor) {
							
							rotationY = Mathf.Clamp (rotationY, -45, 80);
							rotationX = Mathf.Clamp (rotationX, 40, 140);
							// Pitch is negated so a drag upward tilts the camera up: rotationY 30
							// gives an x angle of -30.
							camHelicoptor.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
						} else if (FPS.IsInJeep) {
							
							rotationY = Mathf.Clamp (rotationY, -20, 80);
							camJeep.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
						} else if (FPS.IsInBike) {
							
							rotationY = Mathf.Clamp (rotationY, -10, 80);
							rotationX = Mathf.Clamp (rotationX, -140, 140);
							camBike.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
						} else {
							rotationY = Mathf.Clamp (rotationY, -10, 80);
							cam.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
						}
					}
				}
			}
			
			if(fingerId > -1 && fingerId == _touch.fingerId)
				//its the same starting touch, so find it and see if its ended, therefore we are no longer interested
			{
				if(_touch.phase == TouchPhase.Ended || _touch.phase == TouchPhase.Canceled)
				{
					Debug.Log("Touch Ended, Unsettig Fingerid:" + fingerId);
					fingerId = -1;
				}
			}
			
			//you know what, so update this touch again because it may well have changed if the 'TouchPhase' was not these three states
			if(fingerId > -1)
				_touch = System.Array.Find(touches, t => t.fingerId == fingerId);
		}	




		if (Time.timeScale == 1) {
			if (FPS.IsInHelicoptor) {
				
				rotationY = Mathf.Clamp (rotationY, -45, 80);
				rotationX = Mathf.Clamp (rotationX, 40, 140);
				camHelicoptor.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
			} else if (FPS.IsInJeep) {
				
				rotationY = Mathf.Clamp (rotationY, -20, 80);
				camJeep.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
			} else if (FPS.IsInBike) {
				
				rotationY = Mathf.Clamp (rotationY, -10, 80);
				rotationX = Mathf.Clamp (rotationX, -140, 140);
				camBike.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
			} else {
				rotationY = Mathf.Clamp (rotationY, -15, 80);
				cam.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
			}

			if (FPS.FirstPersonController) {
			}
		}
	}

	/// <summary>
	/// Called while the mouse is held after a press on this object's collider; the distance from
	/// the press point, scaled by 0.06, is added to the angles.
	/// </summary>
	void OnMouseDrag(){
		XrotationSpeed = 0.06f;
		YrotationSpeed = 0.06f;
		if (Input.GetMouseButtonDown (0)) {
			mouseDown = true;
			offsetX = Input.mousePosition.x;
			offsetY = Input.mousePosition.y;
		}
		if (Input.GetMouseButtonUp (0)) {
			mouseDown = false;
			offsetX = 0f;
			offsetY = 0f;
		}
	    
		if (mouseDown) {
			rotationX += (Input.mousePosition.x - offsetX) * XrotationSpeed;
			rotationY += (Input.mousePosition.y - offsetY) * YrotationSpeed;
		}
	}
}
