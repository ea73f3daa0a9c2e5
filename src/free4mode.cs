using UnityEngine;

public class free4mode : MonoBehaviour {

	public free4mode(){}

	public static int reset=0;

	// Use this for initialization
	void Start ()
	{
		// Overwrites the saved "level" with 0 each time this object starts.
		PlayerPrefs.SetInt ("level", 0);
		PlayerPrefs.Save ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
