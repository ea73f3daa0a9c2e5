/*
 * Handles the mode selection screen. Each of the three buttons plays the shared click sound and
 * then leaves the screen. Career and Free set GameConstants.CurrentGameMode before leaving, so
 * later scenes see the chosen mode.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

	public GameObject CareerModeButton;
	public GameObject FreeModeButton;
	public GameObject BackButton;
	
	public SceneSwitcher sceneSwitcher;

	private AudioSource audio_button;
	private AudioSource sound_buttonClick;

	GameObject ButtonSoundObject;

	// Use this for initialization
	void Start () {
		
		Debug.Log ("ModeSelection OnStart()");
		// This lookup replaces whatever switcher was set in the inspector.
		sceneSwitcher=GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		CareerModeButton.GetComponent<DialogButton>().TouchDown_Click_Event += CareerModeButton_OnClick;
		FreeModeButton.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeButton_OnClick;
		BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;

		// Every handler plays this object's audio, so it must exist by that name and have an
		// AudioSource.
		ButtonSoundObject = GameObject.Find ("ButtonSoundObject");
		
	}

	public void CareerModeButton_OnClick(GameObject sender)
	{    Debug.Log("CareerModeButton");
		ButtonSoundObject.audio.Play();
		GameConstants.CurrentGameMode=GameMode.CareerMode;
		// Career mode goes to car selection through the switcher, passing this screen's object.
		sceneSwitcher.LoadCarSelectionScene(this.transform.gameObject);
	}
	
	public void FreeModeButton_OnClick(GameObject sender)
	{    Debug.Log("FreeModeButton");
		ButtonSoundObject.audio.Play();
		GameConstants.CurrentGameMode=GameMode.FreeMode;
		// Free mode skips car selection and loads the "Game" scene directly.
		Application.LoadLevel("Game");
	}
	
	public void BackButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		sceneSwitcher.LoadMainMenuScene(this.transform.gameObject);
	}
	 

}
