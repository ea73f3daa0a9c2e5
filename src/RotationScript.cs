using UnityEngine;

public class RotationScript : MonoBehaviour 
{
	public bool enabledRotation = true;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(enabledRotation)
		{
			// Turns half a degree per frame around Y, so the spin speed depends on frame rate.
			transform.Rotate(0, 0.5f, 0);
		}
	}
}
