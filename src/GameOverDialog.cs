/*
 * Runs the end-of-level dialog that Game shows on success or failure. Start replaces the button
 * fields with children found by name, caches both captions and hides the scene's timeupObject.
 * ShowLevelSuccess and ShowLevelFailed pick a caption; when no next level applies, they hide Next
 * and move Restart into its place. On the time-up path, timeupObject is animated and
 * timeoncomplete sets the caption later. Disable and Enable toggle all three buttons while the
 * rate dialog is open.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour {
	
	public DialogButton HomeButton;
	public DialogButton RestartButton;
	public DialogButton NextButton;

	public TextMesh cash;
	public TextMesh time;
	public TextMesh total_cash;

	private GameObject caption_failed;
	private GameObject caption_levelcomplete;
	private GameObject timeupObject;

	public GameObject levelcompletion;
	public GameObject gameover;
	
	public GameObject bike;
	
	void OnEnable()
	{
		// timeupObject is set only in Start, so any enable before Start skips AnimateButtons,
		// whose body is empty.
		if(timeupObject!=null)
		{
			AnimateButtons();
		}
	}
	
	
	void Start () 
	{
		HomeButton=transform.FindChild("MenuButton").GetComponent<DialogButton>();
		RestartButton=transform.FindChild("RestartButton").GetComponent<DialogButton>();
		NextButton=transform.FindChild("NextButton").GetComponent<DialogButton>();
		
		caption_failed=transform.FindChild("caption_failed").gameObject;
		caption_levelcomplete=transform.FindChild("caption_levelcomplete").gameObject;
		timeupObject=GameObject.Find("timeupObject");
		timeupObject.SetActive(false);
		
	}
		
	
	public void Disable()
	{
		// Each button reference is checked before toggling, so a missing button is skipped.
		if(HomeButton)
			HomeButton.SetActive(false);
	
		if(RestartButton)
			RestartButton.SetActive(false);
	
		if(NextButton)
			NextButton.SetActive(false);
	
	}
	
	public void Enable()
	{
		if(HomeButton)
			HomeButton.SetActive(true);
	
		if(RestartButton)
			RestartButton.SetActive(true);
	
		if(NextButton)
			NextButton.SetActive(true);
	
	}
	
	public void SetActive(bool isActive)
	{
		transform.gameObject.SetActive(isActive);
	}
	
	
	public void ShowLevelSuccess()
	{
		caption_failed.SetActive(false);
		caption_levelcomplete.SetActive(true);
		transform.gameObject.SetActive(true);
		NextButton.gameObject.SetActive(true);
		RestartButton.Reset(); 
		
		Debug.Log("Level Success: "+GameConstants.levelNo+"   "+GameConstants.totalLevels);
       
	   // Levels above 14 have no next level, so Next is hidden and Restart takes its position.
	   if(PlayerPrefs.GetInt("level")>14)
		{
			NextButton.gameObject.SetActive(false);
			RestartButton.transform.position=NextButton.transform.position;
		}
	
	}
	
	public void ShowLevelFailed(int state,GameObject targetObject)
	{
		
		
		// State 1 is the time-up case: the object's scale is punched for 1 s, then after a 2 s
		// delay it shrinks to zero over 0.6 s. Any other state shows the failed caption at once
		// and freezes time.
		if(state==1)
		{
			timeupObject.SetActive(true);
			
			Vector3 originalScale=timeupObject.transform.localScale;
			timeupObject.transform.eulerAngles=Vector3.zero;
			
			iTween.PunchScale(timeupObject,iTween.Hash("x",originalScale.x,"y",originalScale.y,"z",1,"time",1.0f));
			iTween.ScaleTo(timeupObject,iTween.Hash("x",0,"y",0,"z",1,"time",.6f,"delay",2,"easetype",iTween.EaseType.easeInBack));
		}
		else
		{
			caption_failed.SetActive(true);
			caption_levelcomplete.SetActive(false);
			SetActive(true); 
			Time.timeScale=0;
		}
		
		
		// A failed level never offers Next, so Restart moves into its slot.
		NextButton.gameObject.SetActive(false);
		RestartButton.transform.position=NextButton.transform.position;

	}
	
	
	public void timeoncomplete()
	{
		Debug.Log("OnComplete");
		caption_failed.SetActive(true);
		caption_levelcomplete.SetActive(false);
		transform.gameObject.SetActive(true);
	}

	private void AnimateButtons()
	{
	}
}
