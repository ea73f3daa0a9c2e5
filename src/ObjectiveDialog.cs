/*
 * Shows an objective text. The cross button turns the HUD camera back on and leaves this dialog's
 * active state as it is.
 */
using UnityEngine;

public class ObjectiveDialog : MonoBehaviour {

	public DialogButton CrossButton;
	public TextMesh text_objective;
	public GameObject hudcamera;
	public GameObject cross;
	// Use this for initialization
	void Start () {
		
		cross.GetComponent<DialogButton>().TouchDown_Click_Event += cross_OnClickListener;
		// Replaces any inspector-assigned TextMesh with the scene object named "text_objective",
		// so SetText works only after Start.
		text_objective = GameObject.Find("text_objective").GetComponent<TextMesh>();
	}


	public void SetActive(bool isactive)
	{
		transform.gameObject.SetActive(isactive);
	}

	public void cross_OnClickListener(GameObject sender)
	{
		Debug.Log("in cross function");
		hudcamera.SetActive(true);

	}
	public void SetText(string text)
	{
		text_objective.text = text;
	}
}
