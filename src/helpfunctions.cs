using UnityEngine;

public class helpfunctions : MonoBehaviour {
	public GameObject objective;
	public GameObject hud;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clicking this collider hides the HUD and shows the objective panel.
	/// </summary>
	void OnMouseDown(){
		hud.SetActive (false);
		objective.SetActive (true);
		
	}
}
