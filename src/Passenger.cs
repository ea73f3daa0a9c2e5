/*
 * Moves a passenger model by hand each frame. Walk turns it toward a target and steps it forward
 * while a forward ray hits the car, raising OnWalkCompleteEvent once it is within one unit; Drop
 * sends it walking straight ahead with no stop condition.
 */
using UnityEngine;
using System;

public class Passenger : MonoBehaviour {
	public event Action<GameObject> OnWalkCompleteEvent;
	
	bool isWalking;
	bool isDropped;
	GameObject target;
	// Use this for initialization
	void Start () {
	}
	
	public void Walk(GameObject target_){
		isWalking = true;
		animation.Play ("Walk");
		target = target_;
	}
	
	public void Drop(){
		animation.Play ("Walk");
		isDropped = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isDropped) {
			if(!animation.isPlaying)
				animation.Play("Walk");
			transform.Translate(0,0,0.04f);
		}

		if (isWalking) {
						// The ray starts 2.5 units above the pivot and reaches 20 units, so the
						// passenger advances only while a car collider is within that range ahead;
						// otherwise it stands still.
						Vector3 pos = new Vector3 (transform.position.x, transform.position.y + 2.5f, transform.position.z);
			if(target != null)
				transform.LookAt(target.transform);

						RaycastHit[] ray = Physics.RaycastAll (pos, transform.TransformDirection (Vector3.forward), 20);

			Debug.DrawRay(pos,transform.TransformDirection (Vector3.forward)*20);
						for (int i=0; i<ray.Length; i++) {

								if (ray[i].collider.tag == "CarCollider") {
										if (ray[i].distance > 1f) {
												if (!animation.isPlaying)
							animation.Play ("Walk");
												transform.Translate (0, 0, 0.1f);
										} 
										else {
												// Walking stops right after the event fires, so it
												// is raised once per Walk call.
												if(OnWalkCompleteEvent != null) 
													OnWalkCompleteEvent(gameObject); 
												isWalking = false;
										}
								}
						}
				}
	}
}
