/*
 * Runs the main menu: it wires the menu buttons to click handlers, starts the banner and
 * interstitial ads, and shows an exit dialog when Escape is pressed. While that dialog is open,
 * isExitDialogOpen makes the Play, More and Feedback handlers do nothing. Only the No button
 * clears the flag, and the Yes button quits the application. The remove-ads preference, read under
 * MoPubAds._RemoveAdPrefs, hides the remove-ads button once it is 1 and stops the exit
 * interstitial.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public Camera HudCamera;

	public GameObject playButton;
	public GameObject moreappsButton;
	public GameObject feedbackButton;
	public GameObject removeAds;
	public GameObject restore;

	public GameObject exitDialog;
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;
	public PurchaseHandler PH;

	RaycastHit hit;
	Ray myRay;
	bool isExitDialogOpen;

	public GameObject sound;
	SceneSwitcher sceneSwitcher;

	void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	void Awake () {
	}
	void Update () {
		// Checked every frame, so the button disappears as soon as a purchase sets the preference
		// to 1.
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) {
			if(removeAds.activeSelf)
				removeAds.SetActive (false);
		}

		if((Input.GetKeyUp(KeyCode.Escape))) {
			// Set before the dialog shows, so any button clicks that follow are ignored until No
			// is pressed.
			isExitDialogOpen = true;
			exitDialog.SetActive(true);

			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)==0){
				MoPubAds.showAd(MoPubAds._interstitialOnStartId);
				
			}
		}
		
	}
	void Start () {
	
		this.audio.Play();
		// Needs an object named "SceneSwitcher" that has a SceneSwitcher component; otherwise
		// Start stops here and no listeners are attached.
		sceneSwitcher=GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		//setting listeners
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += PlayButton_OnClickListener;
		feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += FeedbackButton_OnClickListener;
		moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreButton_OnClickListener;
		removeAds.GetComponent<DialogButton> ().TouchDown_Click_Event += removeAds_OnClickListener;
		restore.GetComponent<DialogButton> ().TouchDown_Click_Event += restore_OnClickListener;

		exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_YesButton_OnClickListener;
		exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_NoButton_OnClickListener;

		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_LEFT);
		// Both interstitials are loaded up front so that Escape can show the start one without
		// delay.
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

	
	}

	public void PlayButton_OnClickListener(GameObject sender)
	{
		if (isExitDialogOpen)
		{
			//do nothing
		}
		else
		{
			sound.audio.Play();
			// Hands the main menu scene to the switcher, which loads mode selection.
			sceneSwitcher.LoadModeSelectionScene(sceneSwitcher.GetMainMenuScene());
		}
		
	}
	public void MoreButton_OnClickListener(GameObject sender)
	{
		if (isExitDialogOpen)
		{
			//do nothing
		}
		else
		{
			sound.audio.Play();
			AGameUtils.moreAppsLink();
		}
	}

	public void FeedbackButton_OnClickListener(GameObject sender)
	{
		if (isExitDialogOpen)
		{
			//do nothing
		}
		else
		{
			sound.audio.Play();
			SendFeedbackMail();
		}
	}

	
	public void Exit_YesButton_OnClickListener(GameObject sender)
	{
		Debug.Log("h");
		Application.Quit();
	}


	public void Exit_NoButton_OnClickListener(GameObject sender)
	{ 	isExitDialogOpen = false; sound.audio.Play();
		exitDialog.SetActive(false);	
	}

	public void removeAds_OnClickListener(GameObject sender)
	{ 	
		PH.Purchase ("removeAds");
	
	}

	public void restore_OnClickListener(GameObject sender)
	{ 	
		PH.Restore ();
	}

	public void SendFeedbackMail()
	{
		AGameUtils.SendFeedbackMail();
	}

}
