using UnityEngine;

public class cutterattachmnt : MonoBehaviour {
	RaycastHit hit;
	public GameObject Cutter;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{

		// The ray points along the object's local right axis for up to 70 units. A hit only logs
		// and draws.
		var fwd = transform.TransformDirection (Vector3.right);
		if (Physics.Raycast (transform.position, fwd, out hit, 70))
		if (hit.collider.gameObject.tag == "cutter") 
				{
			          Debug.Log ("RayCast Hit startPosition");
			          Debug.DrawLine (transform.position, hit.point, Color.red);
				}

	}

	public void OnTriggerEnter (Collider collisionObject)
		{
		Debug.Log ("Trigger detected on cutter with object:" + collisionObject.transform.name + " and with tag:" + collisionObject.transform.tag);

		if (collisionObject.tag == ("cutter")) 
		{
			// Cutter is hidden until now, and GameObject.Find returns only active objects, so the
			// component holds it.
			Cutter.SetActive(true);
			GameObject.Find("Cutterbn").SetActive(false);
		}
	}
}
