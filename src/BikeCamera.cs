/*
 * Drives a follow camera for the selected car. Each frame it widens the field of view with speed
 * and eases motion blur by torque. It then either chases behind the target or moves to a fixed
 * view transform. A camera button click sets a flag that Update consumes once to cycle views.
 * Start assigns target, which Update needs.
 */
using UnityEngine;

public class BikeCamera : MonoBehaviour 
{
    public float smooth = 0.3f;
    public Transform target;
    public float distance = 5.0f;
    public float haight = 5.0f;
    public float Angle = 20.0f;
    public LayerMask lineOfSightMask = 0;
    public Transform[] cameraSwitchView;
	/// <summary>
	/// Set by the click listener and cleared in Update after one view step, so each press advances
	/// exactly one view.
	/// </summary>
	bool cameraButtonPressed = false;
	public GUISkin GUISkin;
	/// <summary>
	/// SmoothDampAngle's velocity state, kept between frames.
	/// </summary>
	float yVelocity = 0.0F;
	float xVelocity = 0.0F;
	int currentView = 0;
	int chk = 1;
	float backAngle;
    public GameObject[] cars;

    void Start()
    {

		target = cars[GameConstants.selectedCarIndex].transform;
		GameObject.Find("CameraButton").GetComponent<DialogButton>().TouchDown_Click_Event += camerabutton_ClickListener;
    }
	void Update () 
	{
		BikeControl bikeControl = target.GetComponent<BikeControl>();
		// Speed 150 gives 150/10+60 = 75 degrees; speeds at or below 0 stay at 60, and 300 or more
		// stay at 90.
		camera.fieldOfView = Mathf.Clamp (bikeControl.speed/10 + 60, 60, 90);

		// Blur climbs quickly toward 0.8 only while curTorque exactly equals shiftPower, otherwise
		// it fades slowly to zero.
		if (bikeControl.curTorque == bikeControl.bikeSetting.shiftPower)
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount, 0.8f, Time.deltaTime*5);	
		else
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount, 0, Time.deltaTime);
		// currentView runs 0 to Length: 0 is the chase view, n uses cameraSwitchView[n-1].
		if (cameraButtonPressed) {
			currentView+=1;
			if (currentView > cameraSwitchView.Length) {
				currentView = 0;
			}
			cameraButtonPressed = false;
		}
		
		if(currentView == 0){
			if(bikeControl.currentGear == 0 && bikeControl.speed > 2){
				// When currentGear is 0 and speed exceeds 2, the chase view swings to the opposite
				// side of the target.
				backAngle = 180f;
			}else{
				backAngle = 0;
			} 
			float rotationYAngle = Mathf.SmoothDampAngle (transform.eulerAngles.y, target.eulerAngles.y + backAngle, ref yVelocity, smooth);
			Vector3 targetPosition = target.position;
			targetPosition += Quaternion.Euler(0, rotationYAngle, 0) *  new Vector3(0, 0, - distance);
			transform.eulerAngles = new Vector3(Angle, rotationYAngle, 0);
			Vector3 direction = transform.rotation * -Vector3.forward;
			// Casts from haight above the target back toward the camera, so a hit on the mask
			// pulls the camera in front of it.
			float targetDistance = AdjustLineOfSight(target.position + new Vector3(0, haight, 0), direction);
			transform.position = target.position + new Vector3(0, haight, 0) + direction * targetDistance;
		}else{
			transform.position = cameraSwitchView[currentView-1].position;
			// Position jumps at once while rotation eases in.
			transform.rotation = Quaternion.Lerp(transform.rotation, cameraSwitchView[currentView-1].rotation, Time.deltaTime *10);
		}
	}
    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;
        // Gives the hit distance, or the full distance when nothing on the mask lies within it.
        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
            return hit.distance;
        else
            return distance;
    }
	public void camerabutton_ClickListener(GameObject sender)
	{
		cameraButtonPressed = true;
	}
}
