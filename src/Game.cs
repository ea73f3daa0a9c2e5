/*
 * Runs one level of the snowmobile mission scene. Start looks up the HUD text, dialogs and buttons
 * by name and wires button events to the listener methods. It also reads the saved level and cash,
 * starts a clone of the scene Timer and shows the mission objective. Update counts down a clock of
 * minutes mm and seconds ss against the timer's elapsed value; when that clock reaches zero in
 * career mode, it runs the time-up failure path. The public MissionComplete, MissionFailed and
 * SetCash methods end or update the run, and the pause, restart, next and home listeners reset
 * Time.timeScale and reload scenes. Progress lives in the PlayerPrefs keys level, unlockedlevels,
 * totalcash and rateus and in static GameConstants fields.
 */
using System.Collections;
using UnityEngine;

public class Game : MonoBehaviour 
{	
	/// <summary>
	/// Countdown state: mm holds minutes, and ss is a seconds budget that CalculateTime raises by
	/// 60 for each minute it takes. The shown seconds are ss minus seconds, where seconds is the
	/// timer's elapsed value read each frame.
	/// </summary>
	private int ss, mm,seconds;
	public GameObject RaceButton;
	public GameObject BrakeButton;
	public GameObject MapCamera;
	private TextMesh text_gametime;
	private TextMesh text_gamecash;
	private TextMesh LevelNo;
	
	/// <summary>
	/// Cash earned in this run; Start and the restart and next listeners set it to 0, SetCash adds
	/// to it, and MissionComplete sets it to 50.
	/// </summary>
	private int currentCash;
	
	/// <summary>
	/// sc1 to sc4 are placement targets for policeAnimation, chosen by drop-point name in
	/// SetPositionOnAnimationByDropPoint on level 14.
	/// </summary>
	public Transform sc1;
	
	public Transform sc2;
	
	public Transform sc3;
	
	public Transform sc4;
	
	public GameObject joy;
	private Timer gameTimer;
	private Camera mapHudCamera;
	private PauseDialog pauseDialog;
	private GameOverDialog gameoverDialog;
	private DialogButton pauseButton;


	private DialogButton sirenButton;
	private GameObject siren;
	private DialogButton headLightsButton;
	private GameObject headLights;
	private GameObject Controllers;
	private GameObject[] paths;
	private ObjectiveDialog objectivesDialog;

	private RateUsDialog rateUsDialog;

	private MissionStatDialog missionDialog;

	public GameObject policeAnimation;

	public GameObject bikeChain;
	
	public Material chainMaterial1;
	public Material chainMaterial2;
	/// <summary>
	/// Set to 1 by the first MissionComplete, so its save and dialog steps run once per scene load.
	/// </summary>
	private int check;
	/// <summary>
	/// Holds 1 or 2, naming which chain material chainAnimation swaps in next.
	/// </summary>
	private int materialCount=1;

	/// <summary>
	/// True while the pause dialog is open; RestartButtonClickListener uses it so that only
	/// restarts from pause show an interstitial.
	/// </summary>
	public bool pause;

	public GameObject removeAds;
	
	void Start ()
	{
		// The banner stays hidden during play unless ad removal was bought; showGameOver shows it
		// again at the end.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)==0){
			MoPubAds.hideBanner();
		}

		Debug.Log ("Game Onject Name:"+gameObject.name);
		LevelNo = GameObject.Find("LevelNo").GetComponent<TextMesh>();
		LevelNo.text = "Level " +PlayerPrefs.GetInt("level");

		// Reset zeroes GameConstants.totalCash, so it must run before the saved total is loaded
		// further down.
		GameConstants.Reset();

		missionDialog=GameObject.Find("MissionStatDialog").GetComponent<MissionStatDialog>();
		missionDialog.OnCompleteEvent+=OnDialogComplete;

		
		// Restores normal speed, since the pause, objective and failure dialogs set Time.timeScale
		// to 0.
		Time.timeScale=1.0f;
		
		pauseButton=GameObject.Find("PauseButton").GetComponent<DialogButton>();
		pauseButton.TouchDown_Click_Event+=PauseButtonClickListener;
		
		siren=GameObject.Find("Siren");
		
		sirenButton=GameObject.Find("SirenButton").GetComponent<DialogButton>();
		sirenButton.TouchDown_Click_Event+=SirenButtonClickListener;
		
		
		headLightsButton=GameObject.Find("headLightsButton").GetComponent<DialogButton>();
		headLightsButton.TouchDown_Click_Event+=HeadLightButtonClickListener;
		headLights=GameObject.Find("HeadLight");
		
		pauseDialog=GameObject.Find("PauseDialog").GetComponent<PauseDialog>();
		pauseDialog.ResumeButton.TouchDown_Click_Event+=ResumeButtonClickListener;
		pauseDialog.RestartButton.TouchDown_Click_Event+=RestartButtonClickListener;
		pauseDialog.HomeButton.TouchDown_Click_Event+=HomeButtonClickListener;
		// Each dialog is found while still active and then hidden, because GameObject.Find does
		// not return inactive objects.
		pauseDialog.SetActive(false);
		
		Controllers=GameObject.Find("Controller");
		

		
	 	gameoverDialog=GameObject.Find("GameOverDialog").GetComponent<GameOverDialog>();
		// RestartButtonClickListener is shared by the pause dialog and the game-over dialog.
		gameoverDialog.RestartButton.TouchDown_Click_Event+=RestartButtonClickListener;
		gameoverDialog.NextButton.TouchDown_Click_Event+=NextButtonClickListener;
		gameoverDialog.HomeButton.TouchDown_Click_Event+=GameOverHomeButtonClickListener;
		gameoverDialog.SetActive(false);
		

		
		
		
 		rateUsDialog=GameObject.Find("RateUsDialog").GetComponent<RateUsDialog>();
		rateUsDialog.RateUsButton.TouchDown_Click_Event+=RateusButton_OnClickListener;
		rateUsDialog.RateLaterButton.TouchDown_Click_Event+=RateLaterButton_OnClickListener;
		rateUsDialog.SetActive(false);
		
		objectivesDialog=GameObject.Find("ObjectiveDialog").GetComponent<ObjectiveDialog>();
		
		text_gametime=GameObject.Find("text_gametime").GetComponent<TextMesh>();
		text_gamecash=GameObject.Find("text_gamecash").GetComponent<TextMesh>();
	 	
	 		
		// Makes the full-screen Black overlay fully transparent by zeroing its alpha.
		GameObject.Find("Black").renderer.material.color=new Color(0,0,0,0);
	 			 
		// The clock starts at 5 minutes 1 second: the first CalculateTime at elapsed 1 rolls ss to
		// 61 and mm to 4, which shows as 4:60.
		mm=5;
		ss=1;
      	// The saved total is shown at start, but Update replaces the cash text with currentCash
      	// while the clock runs.
      	GameConstants.totalCash=PlayerPrefs.GetInt("totalcash",0);
        text_gamecash.text = GameConstants.totalCash+"";
      
     	currentCash = 0; 
		// Clones the scene Timer so this run has its own instance; the 4 is passed straight to
		// SetTimeDuration.
		gameTimer=CreateTimer(4);
		gameTimer.StartTimer();
		
		
		// Enables the controls and normal time, as if the objective dialog's close button had been
		// pressed.
		CrossButtonClick(null);
	
		showObjectivesFirstTime();	
		
		// Swaps the chain material every 0.1 s of scaled time; showGameOver and MissionFailed
		// cancel this.
		InvokeRepeating("chainAnimation",0.1f,0.1f);
		
		}
	
	/// <summary>
	/// Static, so its alternation between 1 and 2 in showGameOver carries across scene reloads.
	/// </summary>
	public static int adMobInterstitialCount=1;
	
	
	
	
	
	/// <summary>
	/// Shows the objective title and freezes play by stopping time and hiding the controls;
	/// CrossButtonClick, subscribed here, undoes both.
	/// </summary>
	public void ShowObjectiveDialog()
	{
		Objectives objective=GameObject.Find("Objectives").GetComponent<Objectives>();
		objectivesDialog.CrossButton.TouchDown_Click_Event+=CrossButtonClick;
		objectivesDialog.SetText(objective.GetObjectiveTitle());
		Controllers.SetActive(false);
		
		Time.timeScale=0;
		
	}
	

	
	/// <summary>
	/// Acts only on level 14, moving and rotating policeAnimation to the sc transform that matches
	/// the drop point's name: ShoppingMall_1 goes to sc1, through ShoppingMall_4 to sc4. Any other
	/// name or level leaves it unchanged.
	/// </summary>
	public void SetPositionOnAnimationByDropPoint(GameObject obj)
	{
		Debug.Log("Dropped At Location Name: "+obj.transform.name);
		if(GameConstants.levelNo==14)
		{
			if(obj.transform.name=="ShoppingMall_1")
			{
				policeAnimation.transform.localPosition=sc1.position;
				policeAnimation.transform.rotation=sc1.rotation;

			}
			else if(obj.transform.name=="ShoppingMall_2")
			{
				policeAnimation.transform.localPosition=sc2.position;
				policeAnimation.transform.rotation=sc2.rotation;
				
			}
			else if(obj.transform.name=="ShoppingMall_3")
			{
				policeAnimation.transform.localPosition=sc3.position;
				policeAnimation.transform.rotation=sc3.rotation;
			}
			else if(obj.transform.name=="ShoppingMall_4")
			{
				policeAnimation.transform.localPosition=sc4.position;
				policeAnimation.transform.rotation=sc4.rotation;
			}
		}
	}
	
	
	
	/// <summary>
	/// Opens the mission dialog with the text for saved level 1 to 15; any other level shows an
	/// empty string.
	/// </summary>
	public void showObjectivesFirstTime()
	{
		missionDialog.SetActive(true);
		
		
		string missionObjective=string.Empty;
		int n=GameConstants.levelNo+1;
		
		switch(PlayerPrefs.GetInt("level"))
		{
			case 1:
				missionObjective="Drive snowmobile and park at destination.";
				break;
			case 2:
				missionObjective="Drive to checkpoint1.\nPark snowmobile at destination.";
				break;
			case 3:
				missionObjective="Drive to checkpoint1. Drive to checkpoint2.";
				break;
			case 4:
				missionObjective="Drive to checkpoint3.\nPark snowmobile at destination.";
				break;
			case 5:
				missionObjective="Drive to checkpoint2, Drive to checkpoint3.";
				break;
			case 6:
				missionObjective="Drive to checkpoint1. Refuel the vehicle.";
				break;
			case 7:
				missionObjective="Drive to checkpoint1, Drive to checkpoint2.\nPark snowmobile at destination.";
				break;
			case 8:
				missionObjective="Drive to checkpoint2, Drive to checkpoint3.\nRefuel the vehicle.";
				break;
			case 9:
				missionObjective="Drive to checkpoint3, Drive to checkpoint4.\nPark snowmobile at destination.";
				break;
			case 10:
				missionObjective="Drive to checkpoint4, Refuel the vehicle.\nPark snowmobile at destination.";
				break;
			case 11:
				missionObjective="Repair the snowmobile, Drive to checkpoint2.\nDrive to checkpoint3.";
				break;
			case 12:
				missionObjective="Drive to checkpoint1, Drive to checkpoint3.\nPark the snowmobile at destination.";
				break;
			case 13:
				missionObjective="Refuel the vehicle, Drive to checkpoint1.\nDrive to checkpoint2, Drive to checkpoint3.";

				break;
			case 14:
				missionObjective="Repair the vehicle, Drive to checkpoint2.\nDrive to checkpoint3, Drive to checkpoint4.";

				break;
			case 15:
				missionObjective="Drive to checkpoint1, Refuel the vehicle. Drive\nto checkpoint2, Drive to checkpoint3 and Park.";

				break;
			default: 
			
				break;
		}
		
		missionDialog.ShowCurrentObjective(missionObjective);
		
	}
	
	private void OnDialogComplete(GameObject sender)
	{
		Debug.Log("on object dialouge complete");
	}
	
	
	

		
	/// <summary>
	/// The sender is ignored, so Start can call this with null.
	/// </summary>
	public void CrossButtonClick(GameObject sender)
	{
		Controllers.SetActive(true);	
		Time.timeScale=1.0f;
	}
	
	/// <summary>
	/// Adds the amount to the run's cash and refreshes the label; a negative amount lowers it.
	/// </summary>
	public void SetCash(int cash)
	{
		currentCash += cash;
		text_gamecash.text = currentCash +"";

	}
	
	
	void Update ()
	{
		
		// Hides the remove-ads button once the purchase flag reads 1.
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)==1)
		{
			if(removeAds.activeSelf){
				removeAds.SetActive(false);
			}
	    }
		// The clock runs only while the game is live and the pause button is visible, and only in
		// career mode.
		if(!GameConstants.isGameOver && pauseButton.gameObject.activeSelf)
		{
			if(GameConstants.CurrentGameMode==GameMode.CareerMode)
			{
				CalculateTime();
				text_gametime.text = mm + ":" + (ss - seconds);
				text_gamecash.text = currentCash + "";
				
		//clock Showing time up 
				if(mm+(ss-seconds)<=0)
				{
		            // Time is up. Tracing from Start, mm reaches 0 at elapsed 241 with ss at 301,
		            // so this first runs at elapsed 301; setting isGameOver stops it from running
		            // again.
		            Controllers.SetActive(false);
					GameConstants.isGameOver=true;
					
					gameoverDialog.time.text=text_gametime.text+"";
					gameoverDialog.cash.text=currentCash+"";
					
					
					// State 1 plays only the time-up animation; the coroutine reveals the failed
					// caption three seconds later.
					gameoverDialog.ShowLevelFailed(1, gameObject);
					StartCoroutine(timeoncomplete(3));
					
						
					// MissionFailed rewrites the same dialog texts before it zeroes currentCash.
					MissionFailed();
				}
			}
		}

	
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so a Time.timeScale of 0 would hold this back.
	/// </summary>
	private IEnumerator timeoncomplete(float time)
	{
		yield return new WaitForSeconds(time);		
		gameoverDialog.timeoncomplete();
	}
	
	
	/// <summary>
	/// Rolls one minute into ss whenever the shown seconds reach 0 or less. For example, ss 61 at
	/// elapsed 61 becomes ss 121 with mm 3, shown as 3:60. At mm 0 it changes nothing, which lets
	/// Update detect time-up. Only one minute rolls per call.
	/// </summary>
	public  void CalculateTime()
	{
		seconds = gameTimer.GetElapsedTime();

		int tempSS = (ss-seconds);
		
		
		if(tempSS <= 0)      
		{        
			if(mm!=0)
			{
				ss+=60;
				mm=mm-1;
			}
			
			else
				return;
			
		}
		
	}                                                                                                                                                                                                                                                                                                                                                                                                                                    
	

	

	
	
	
	
	
	/// <summary>
	/// Adds a fixed 50 to GameConstants.totalCash on every call, while the save, dialogs and input
	/// shutdown inside the check guard run only on the first call per scene load.
	/// </summary>
	public void MissionComplete()
	{
		currentCash = 50;
		GameConstants.totalCash+=currentCash;
		Debug.Log("Mission complete");
		GameConstants.isGameOver=true;
		int level=PlayerPrefs.GetInt("level");
		
		Debug.Log(level);
		// Unlocks only when this is the level right after the highest unlocked one: level 3 with
		// unlockedlevels 2 stores 3, while replaying an older level changes nothing.
		if(PlayerPrefs.GetInt("unlockedlevels")==level-1)
		{
			Debug.Log(level);
			PlayerPrefs.SetInt("unlockedlevels",level);
			PlayerPrefs.Save();
		}
		Controllers.SetActive(false);
		// Find returns null when no active WheelParticle exists, so the guard skips it.
		if(GameObject.Find("WheelParticle"))
		{
			GameObject.Find("WheelParticle").SetActive(false);
		}
		if(check==0)
		{
		PlayerPrefs.SetInt("totalcash",GameConstants.totalCash);
		showGameOver();
		ShowRateUsDialog();
			gameObject.GetComponent<BikeGUI>().enabled = false;
		joy.SetActive(false);
		check=1;
		}
	}
	
	
	/// <summary>
	/// Freezes the vehicle's physics and sound and fills the success dialog; unless ads were
	/// removed, it also shows the end-of-game ads.
	/// </summary>
	public void showGameOver()
	{
		rigidbody.isKinematic=true;
		audio.Stop();
		
		Debug.Log("------- shwowing Game Over Dialouge -------");
		gameoverDialog.ShowLevelSuccess();
		
		
		Debug.Log(text_gametime);
		// Converts remaining time to elapsed time: mm 3, ss 121 and elapsed 70 leave 51 seconds,
		// which shows as 1:10.
		gameoverDialog.time.text=""+(4-mm)+":"+((61-(ss-seconds)));
		gameoverDialog.cash.text=currentCash+"";
		gameoverDialog.total_cash.text=GameConstants.totalCash+"";

 
		// Flips the static counter between 1 and 2 on each call; the two branches only log.
		if(adMobInterstitialCount==1)             
		{
			Debug.Log("chartboost");
            
            adMobInterstitialCount=2;
        }
        else if(adMobInterstitialCount==2)
        {
            Debug.Log("heyzap");
            
            adMobInterstitialCount=1;
        }
		
		// gamePlayCount rises only while it is 1 or less, so it stops at 2.
		if(GameConstants.gamePlayCount <=1 )
		{
			GameConstants.gamePlayCount++;
		}
		gameObject.GetComponent<BikeGUI>().enabled = false;
		
		
		CancelInvoke("chainAnimation");


		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)==0){

			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			// Shows the first child of Canvas; the restart and next listeners hide it again.
			GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(true);	
		}

	}             
	
	

	/// <summary>
	/// Copies the clock and cash into the game-over dialog, then zeroes the run's cash and stops
	/// input, wheel particles and the chain animation. It neither sets isGameOver nor shows the
	/// dialog.
	/// </summary>
	public void MissionFailed()
	{
		gameoverDialog.time.text=text_gametime.text+"";
		gameoverDialog.cash.text=currentCash+"";
		currentCash = 0;
		
		gameObject.GetComponent<BikeGUI>().enabled = false;
		joy.SetActive(false);
		
		if(GameObject.Find("WheelParticle"))
		{
			GameObject.Find("WheelParticle").SetActive(false);
		}
		
		if(GameConstants.gamePlayCount <=1 )
		{
			GameConstants.gamePlayCount++;
		}
		
		
		
		CancelInvoke("chainAnimation");
		
	}
	
	/// <summary>
	/// Freezes time and hides all input; ResumeButtonClickListener reverses each of these steps.
	/// </summary>
	public void PauseButtonClickListener(GameObject sender)
	{
		
	
		
		Time.timeScale=0.0f;
		pauseDialog.SetActive(true);
		Controllers.SetActive(false);
	
		gameObject.GetComponent<BikeGUI>().enabled = false;
		joy.SetActive(false);
		
		pause=true;
		
	}
	
	public void SirenButtonClickListener(GameObject obj)
	{
		
		Debug.Log("turning siren on/off");
		if(siren.activeSelf)
		{
			siren.SetActive(false);
		}
		else
		{
			siren.SetActive(true);
		}
	}
	
	public void HeadLightButtonClickListener(GameObject obj)
	{
		Debug.Log("turning headLights on/off");
		if(headLights.activeSelf)
		{
			headLights.SetActive(false);
		}
		else
		{
			headLights.SetActive(true);
		}
	}
	
	
	

	
	public void ResumeButtonClickListener(GameObject sender)
	{
		
		
		pauseDialog.SetActive(false);
		Controllers.SetActive(true);
		Time.timeScale=1.0f;
		
		gameObject.GetComponent<BikeGUI>().enabled = true;
		joy.SetActive(true);
		
		pause=false;
	}
	/// <summary>
	/// Loads scene build index 1, while the pause dialog's home button loads Main Menu by name.
	/// </summary>
	public void GameOverHomeButtonClickListener(GameObject sender)
	{
	
		Debug.Log("Home() One   : Kim");
		Time.timeScale=1.0f;
		
		GameConstants.lastLevelIndex=1;
		
		Application.LoadLevel(1);
	}
	public void HomeButtonClickListener(GameObject sender)
	{	
		Debug.Log("Home() Two   : Kim");
			Time.timeScale=1.0f;
			
			GameConstants.lastLevelIndex=1;
			
			Application.LoadLevel("Main Menu");
			
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)==0){
			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		
		
		pause=false;
	}
	
	/// <summary>
	/// Reloads the current scene and resets both static and per-run state. Time.timeScale returns
	/// to 1 because pause and failure set it to 0.
	/// </summary>
	public void RestartButtonClickListener(GameObject sender)
	{
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
		
		Debug.Log("Restart()    : Kim");
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale=1.0f;
		GameConstants.Reset();
		
		
	
		gameoverDialog.SetActive(false);
		pauseDialog.SetActive(false);
		
		
		gameTimer.reset();
		currentCash = 0;
		
		// Non-career modes go to MoveToNextLevel, whose body is empty. Career mode re-enables the
		// physics that showGameOver froze and restarts the timer.
		if(GameConstants.CurrentGameMode!=GameMode.CareerMode)
		{
			Controllers.SetActive(true);
			MoveToNextLevel();
		}
		else
		{
			rigidbody.isKinematic=false;
			gameTimer.StartTimer();
			Controllers.SetActive(false);
		}
		
		
		// Only restarts made from the pause dialog show an interstitial here.
		if(pause==true)
			
		{
			
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)==0){
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			}
			
			pause=false;
		}
		
	}
	
	/// <summary>
	/// Advances both the static level number and the saved level, then reloads the scene so that
	/// Start reads the new level for its label and objective.
	/// </summary>
	public void NextButtonClickListener(GameObject sender)
	{
		GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
		Time.timeScale=1.0f;
		GameConstants.Reset();
		
		
		GameConstants.levelNo++;
		int level=PlayerPrefs.GetInt("level");
		level++;
		PlayerPrefs.SetInt("level",level);
		PlayerPrefs.Save();
		
		gameTimer.reset();
		MoveToNextLevel();

		currentCash = 0;
		gameoverDialog.SetActive(false);
		pauseDialog.SetActive(false);
		Controllers.SetActive(false);
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MoveToNextLevel()
	{
		
		
	}
	
	

	
	/// <summary>
	/// Asks for a rating only while rateus is 0, disabling the game-over buttons so the rate dialog
	/// is answered first; both rate listeners re-enable them.
	/// </summary>
	public void ShowRateUsDialog()
	{
		if(PlayerPrefs.GetInt("rateus",0)==0)
		{
			gameoverDialog.Disable();
			rateUsDialog.SetActive(true);	
		}
		
		PlayerPrefs.Save();
	}
	
	
	public void RateusButton_OnClickListener(GameObject sender)
	{
		if(Application.platform==RuntimePlatform.Android){
			AGameUtils.rateUsLink();
		}
		rateUsDialog.SetActive(false);
		// Storing -1 ends future prompts, since ShowRateUsDialog checks only for 0.
		PlayerPrefs.SetInt("rateus",-1);
		PlayerPrefs.Save();
		gameoverDialog.Enable();
	}
	
	public void RateLaterButton_OnClickListener(GameObject sender)
	{
		rateUsDialog.SetActive(false);
		gameoverDialog.Enable();
		// Keeps the value at 0 so the prompt returns after the next completed mission.
		PlayerPrefs.SetInt("rateus",0);
		PlayerPrefs.Save();
	}

	
	
	
	
	/// <summary>
	/// Instantiates a copy of the scene object named Timer at the origin and sets its duration; the
	/// run then calls GetElapsedTime and reset on this copy.
	/// </summary>
	private Timer CreateTimer(int delay_)
	{
		GameObject gm = (GameObject)Instantiate(GameObject.Find("Timer").gameObject,Vector3.zero,Quaternion.identity);
		
		Timer timer = (Timer)gm.GetComponent("Timer");
		
		
		timer.SetTimeDuration(delay_);
		
		return timer;
	}
	
	
	
	

	
	

	
	
	private void OnDisable()
	{
		print("Game script was removed");
	}
	
	/// <summary>
	/// Alternates the chain renderer's material on each invoke: materialCount 1 applies
	/// chainMaterial2, and 2 applies chainMaterial1.
	/// </summary>
	private void chainAnimation()
	{
		Debug.Log(chainMaterial1.name);
		Debug.Log(bikeChain.renderer.material.name);
		
		if(materialCount==1)
		{
			Debug.Log("chainAnimation1");
			
			bikeChain.renderer.material=chainMaterial2;
			
			materialCount+=1;
		}
		else if(materialCount==2)
		{
			Debug.Log("chainAnimation2");
			bikeChain.renderer.material=chainMaterial1;
			
			materialCount=1;
		}
	}
	
}
