/*
 * Animates an objective panel with iTween and, three seconds after each sequence starts its timer,
 * raises OnCompleteEvent. Start saves each sprite's first position and scale as a baseline, and
 * Reset puts the sprites back to it, so Start must run before any Show method. The Show methods
 * chain through iTween oncomplete callbacks: ShowNextObjective runs F1, which runs F2, which
 * starts the timer, and ShowCurrentObjective runs F3 while starting its own timer.
 * ShowObjectiveComplete starts the timer itself.
 */
using System.Collections;
using UnityEngine;
using System;


public class MissionStatDialog : MonoBehaviour {
	
	GameObject TickSprite,CurrentObjectiveSprite,NextObjectiveSprite;
	Vector3 TickSpritePositionOld,CurrentObjectiveSpritePositionOld,NextObjectiveSpritePositionOld;
	Vector3 TickSpriteScaleOld,CurrentObjectiveSpriteScaleOld,NextObjectiveSpriteScaleOld;
	TextMesh text_current,text_next,text_current_caption,text_next_caption;
	public AudioClip objectiveSoundClip;
	AudioSource objectiveAudioSource;
	public GameObject CurrentObjectiveText,NextObjectiveText;

	/// <summary>
	/// Called with no null check, so a listener must be attached before any Complete timer runs
	/// out.
	/// </summary>
	public event Action<GameObject> OnCompleteEvent;	
	// Use this for initialization
	void Start () {
		// Slides the objective text to y = -10 over one second, using an overshoot ease.
		iTween.MoveTo(CurrentObjectiveText,iTween.Hash("y",-10f,"easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time",1.0f));
		objectiveAudioSource = gameObject.AddComponent<AudioSource>();
		objectiveAudioSource.clip = objectiveSoundClip;
		objectiveAudioSource.loop = false;
		objectiveAudioSource.playOnAwake = false;
		objectiveAudioSource.rolloffMode = AudioRolloffMode.Linear;
		objectiveAudioSource.maxDistance = 10000;



		// The tick is found anywhere in the scene by its name, while the two panels must be
		// children of this object.
		TickSprite = GameObject.Find("ObjectiveTick").gameObject;
		CurrentObjectiveSprite = transform.FindChild("CurrentObjectiveSprite").gameObject;
		NextObjectiveSprite= transform.FindChild("NextObjectiveSprite").gameObject;
		
		// These baselines are what Reset restores and what the scale targets are measured from.
		CurrentObjectiveSpritePositionOld = CurrentObjectiveSprite.transform.position;
		CurrentObjectiveSpriteScaleOld = CurrentObjectiveSprite.transform.localScale;
		
		NextObjectiveSpritePositionOld = NextObjectiveSprite.transform.position;
		NextObjectiveSpriteScaleOld = NextObjectiveSprite.transform.localScale;
		
		TickSpritePositionOld = TickSprite.transform.position;
		TickSpriteScaleOld = TickSprite.transform.localScale;

		text_current = CurrentObjectiveSprite.transform.FindChild("text_current").GetComponent<TextMesh>();
		text_next = NextObjectiveSprite.transform.FindChild("text_next").GetComponent<TextMesh>();
		text_current_caption = CurrentObjectiveSprite.transform.FindChild("text_caption").GetComponent<TextMesh>();
		text_next_caption = NextObjectiveSprite.transform.FindChild("text_caption").GetComponent<TextMesh>();
	}
	
	
	public void SetActive(bool isActive)
	{
		transform.gameObject.SetActive(isActive);
	}
	
	public void Reset()
	{
		CurrentObjectiveSprite.transform.position = CurrentObjectiveSpritePositionOld;
		CurrentObjectiveSprite.transform.localScale = CurrentObjectiveSpriteScaleOld;
		
		NextObjectiveSprite.transform.position = NextObjectiveSpritePositionOld;
		NextObjectiveSprite.transform.localScale = NextObjectiveSpriteScaleOld;
		
		TickSprite.transform.position = TickSpritePositionOld;
		TickSprite.transform.localScale = TickSpriteScaleOld;
		
		// Leaves all three sprites hidden, so each Show method turns on only the ones it needs.
		TickSprite.SetActive(false);
		CurrentObjectiveSprite.SetActive(false);
		NextObjectiveSprite.SetActive(false);
	}
	
	public void ShowObjectiveComplete()
	{
		gameObject.SetActive(true);

		
		CurrentObjectiveSprite.SetActive(true);
		NextObjectiveSprite.SetActive(false);
		
		text_current_caption.text = "Objective Completed";
		text_current.text = "Good Job...! ";
		

		// Shrinks the panel by 0.1 from its baseline scale, e.g. 1.0 to 0.9, while the tick grows
		// to 1.0.
		iTween.ScaleTo(CurrentObjectiveSprite,iTween.Hash("x",CurrentObjectiveSpriteScaleOld.x-0.1f,"y",CurrentObjectiveSpriteScaleOld.y-0.1f,"time",0.4f,"easetype",iTween.EaseType.easeOutBounce));
		TickSprite.SetActive(true);
		iTween.ScaleTo(TickSprite,iTween.Hash("x",1.0f,"y",1.0f,"time",0.4f,"easetype",iTween.EaseType.easeInOutBounce));
		objectiveAudioSource.PlayOneShot(objectiveSoundClip);
		StartCoroutine(Complete(3.0f));
	}
	
	public void ShowNextObjective(string currentObjectiveText,string nextObjectiveText)
	{
		gameObject.SetActive(true);
		// Sets nothing active and calls no Reset, so the panel must already be showing; F1 runs
		// when this 0.4 s scale ends.
		iTween.ScaleTo(CurrentObjectiveSprite,iTween.Hash("x",CurrentObjectiveSpriteScaleOld.x-0.1f ,"y",CurrentObjectiveSpriteScaleOld.y-0.1f,"time",0.4f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","F1","oncompletetarget",this.gameObject)); 
		
		text_next.text = nextObjectiveText;
		text_current.text = currentObjectiveText;
		
		objectiveAudioSource.PlayOneShot(objectiveSoundClip);
	}

	public void ShowCurrentObjective (string currentObjectiveText)
	{
		// Resets first so that animations left over from an earlier sequence do not carry on from
		// a moved or shrunk panel.
		Reset ();

		gameObject.SetActive (true);
		CurrentObjectiveSprite.SetActive (true);
		iTween.ScaleTo (CurrentObjectiveSprite, iTween.Hash ("x", CurrentObjectiveSpriteScaleOld.x - 0.1f, "y", CurrentObjectiveSpriteScaleOld.y - 0.1f, "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "F3", "oncompletetarget", this.gameObject));

		text_current.text = currentObjectiveText;

		objectiveAudioSource.PlayOneShot (objectiveSoundClip);
		// This timer runs alongside F3, so the event comes about three seconds after the call, not
		// after F3 ends.
		StartCoroutine (Complete (3.0f));
	}
	
	public void SetCurrentObjectiveText(String text)
	{
		this.text_current.text = text;
	}

	public void SetNextObjectiveText(String text)
	{
			this.text_next.text = text;
	}

	public void F1()
	{
		// Runs when the ShowNextObjective scale ends; after a one-second delay it lifts the
		// current panel 1.5 units, and F2 runs when that move ends.
		TickSprite.SetActive(true);
		iTween.ScaleTo(TickSprite,iTween.Hash("x",1.0f,"y",1.0f,"time",0.4f,"easetype",iTween.EaseType.easeInOutBounce));
		iTween.MoveTo(CurrentObjectiveSprite,iTween.Hash("y",CurrentObjectiveSpritePositionOld.y + 1.5f,"time",1.0f,"delay",1,"easetype",iTween.EaseType.easeOutBack,"oncomplete","F2","oncompletetarget",this.gameObject));
	}
	
	public void F2()
	{
		NextObjectiveSprite.SetActive(true);
		iTween.ScaleTo(NextObjectiveSprite,iTween.Hash("x",NextObjectiveSpriteScaleOld.x - 0.1f,"y",NextObjectiveSpriteScaleOld.y - 0.1f,"time",0.7f,"easetype",iTween.EaseType.easeInOutElastic));
		// The three seconds begin only here, about 2.4 s after ShowNextObjective was called.
		StartCoroutine(Complete(3.0f));
		objectiveAudioSource.PlayOneShot(objectiveSoundClip);
		
	}
	
	public void F3()
	{
		// Shrinks the panel to 0.5 and lifts it 1.5 units above its baseline after one second,
		// with no further callback.
		iTween.ScaleTo(CurrentObjectiveSprite,iTween.Hash("x",0.5f,"y",0.5f,"time",0.4f,"easetype",iTween.EaseType.easeInOutBounce));
		iTween.MoveTo(CurrentObjectiveSprite,iTween.Hash("y",CurrentObjectiveSpritePositionOld.y + 1.5f,"time",1.0f,"delay",1,"easetype",iTween.EaseType.easeOutBack));
	}
	
	IEnumerator Complete(float time)
	{
		yield return new WaitForSeconds(time);
		OnCompleteEvent(this.gameObject);
	}
}
