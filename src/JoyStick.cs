/*
 * Moves this object as a thumbstick knob inside a circle of radius around where it sat at Start,
 * and reports its displacement scaled to that radius. Update sends touch input on Android and iOS,
 * and left-mouse input elsewhere, to down, drag and up handlers. Down builds a plane facing the
 * camera through the knob and stores the grab offset. Drag projects the pointer onto that plane
 * and clamps the knob to the circle, and up snaps it back. On touch, only the finger whose first
 * contact raycast hit this object's collider drives the knob.
 */
using UnityEngine;

public class JoyStick: MonoBehaviour
{
	public GameObject cameraObject;
	Camera _camera;		
	
	//Private Variable
	float dist;
	Vector3 v3Offset;
	Plane plane;
	float distanceOffset;
	Vector3 oldPosition;
	Ray ray;
	RaycastHit hit;
	public float radius = 3f;
	/// <summary>
	/// Holds the touch fingerId that owns the knob, and -1 when none does; it is set on a Began hit
	/// and reset on Ended or Canceled.
	/// </summary>
	float fingerId = -1;
	public bool joystickEnabled = true;
	
	
	// Use this for initialization
	void Start(){
		oldPosition = transform.position;
		
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	//Update function is  to be called each frame
	void Update(){
	
		if( joystickEnabled)
		{
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				for(int i=0;i<Input.touchCount;++i)
				{
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						// Construct a ray from the current touch coordinates
						if (Physics.Raycast(ray, out hit))
						{
							if(hit.collider != null && hit.collider.transform == transform)
							{
								fingerId = Input.GetTouch(i).fingerId;
								OnMouseDownEvent(Input.GetTouch(i).position);
							}
						}
					}
					else if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					else if( Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
					{
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
				}
			}
			else
			{
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				
				if (Input.GetMouseButtonDown(0))
				{
					OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				if (Input.GetMouseButton(0))
				{
					OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				if (Input.GetMouseButtonUp(0))
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
			}
		}
	}
	/// <summary>
	/// The drag clamps the displacement to radius, so the result's magnitude stays at most 1; with
	/// radius 3 and the knob moved (1.5, 0, 0), this returns (0.5, 0, 0). At rest it is zero.
	/// </summary>
	public Vector3 GetPosition(){
		//return the position between -1 and 1
		return (transform.position - oldPosition)/radius;
	}
	
	void OnMouseDownEvent(Vector2 touch)
	{
		// Drag reuses this plane, so the knob keeps moving at the depth it had when grabbed.
		plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
		var dist2 = 0f;

		Ray ray = _camera.ScreenPointToRay(touch);
		plane.Raycast(ray, out dist2);
		
		// Keeping the gap between the knob and the pointer's hit point stops the knob from jumping
		// to the exact pointer point on the first drag.
		v3Offset = transform.position - ray.GetPoint(dist2);
	}
	
	void OnMouseDragEvent(Vector2 touch)
	{
		float dis = 0f;
		Ray ray = _camera.ScreenPointToRay(touch);
		plane.Raycast(ray, out dis);
		
		Vector3 v3Pos = ray.GetPoint(dis);
		Vector3 v3Final = v3Pos + v3Offset;
		
		Vector3 v3Diff = v3Final - oldPosition;	
		
		// ClampMagnitude keeps the direction but limits the length; with radius 3, a difference of
		// (4, 0, 3) (length 5) becomes (2.4, 0, 1.8).
		this.transform.position = oldPosition + Vector3.ClampMagnitude(v3Diff, radius);
	}
	
	
	void OnMouseUpEvent(Vector2 touch)
	{
		// Snapping back to the start position makes GetPosition return zero after release.
		this.transform.position = oldPosition;
	}
}
