using UnityEngine;

/// <summary>
/// This script toggles the sound on/off when entering a trigger collider.
/// An example of usage could be turning on ambient sounds when entering a forest, this 
/// script then being put on a trigger surrounding same forest.
/// </summary>

public class SoundToggler : MonoBehaviour {
	/// <summary>
	/// Only the first SoundControllerCSharp found in the scene is used, so every toggler drives
	/// that same controller.
	/// </summary>
	SoundControllerCSharp soundScript;
	public float fadeTime = 1.0f;
	/// <summary>
	/// Start this instance.
	/// Find a script that controls sound in the scene. Modify SoundControllerCSharp to fit your needs.
	/// </summary>
	void Start () {
		 soundScript = (SoundControllerCSharp)FindObjectOfType (typeof(SoundControllerCSharp));

	}
/// <summary>
/// When something enters the collider, turn sound on
/// </summary>

	void OnTriggerEnter () {		
		// OnTriggerEnter takes no collider, so anything entering turns the sound on, faded over
		// fadeTime.
		soundScript.ControlSound (true,fadeTime);

	}
/// <summary>
/// When something leaves, turn the sound off
/// </summary>
	void OnTriggerExit () {		
		soundScript.ControlSound (false,fadeTime);
	}
}
