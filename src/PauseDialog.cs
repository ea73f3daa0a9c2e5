/*
 * Finds the three dialog buttons among its direct children by name in Start, replacing any
 * inspector assignment, and shows or hides the whole dialog through SetActive.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour {
	public DialogButton ResumeButton;
	public DialogButton HomeButton;
	public DialogButton RestartButton;
	
	// Use this for initialization
	void Start () {
		ResumeButton=transform.FindChild("ResumeButton").GetComponent<DialogButton>();
		HomeButton=transform.FindChild("HomeButton").GetComponent<DialogButton>();
		RestartButton=transform.FindChild("RestartButton").GetComponent<DialogButton>();
	}
	
	public void SetActive(bool isActive){
		transform.gameObject.SetActive(isActive);
	}
}
