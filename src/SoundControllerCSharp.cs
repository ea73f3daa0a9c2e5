using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the AudioSource on this object in, playing, or out to silence.
/// </summary>
public class SoundControllerCSharp : MonoBehaviour {

	public void ControlSound (bool soundOn, float fadeTime) {
		StopAllCoroutines ();
		StartCoroutine (Fade (soundOn ? 1f : 0f, fadeTime));
	}

	IEnumerator Fade (float target, float fadeTime) {
		if (target > 0 && !audio.isPlaying)
			audio.Play ();
		float start = audio.volume;
		for (float t = 0; t < fadeTime; t += Time.deltaTime) {
			audio.volume = Mathf.Lerp (start, target, t / fadeTime);
			yield return null;
		}
		audio.volume = target;
		if (target == 0)
			audio.Stop ();
	}
}
