/*
 * Drives a car-selection screen. One car model and its spec panel are shown at a time from
 * parallel arrays, and the Next and Previous buttons step a shared selectedIndex. Ownership of
 * each car is kept in PlayerPrefs under "car" plus the index, where 1 means unlocked. Start looks
 * up the scene's buttons and texts by name and subscribes the click handlers, so every handler
 * relies on Start having run. Buying subtracts the price from the stored "totalcash", marks the
 * car owned and calls ResetPrices, which zeroes the price of every owned car. Select passes the
 * index on through GameConstants, while a locked car opens a dialog instead.
 */
using UnityEngine;

public class CarSelectionScript : MonoBehaviour {
	/// <summary>
	/// Parallel to CarSpecs and PriceArray: entry i of each belongs to the same car, so both must
	/// be at least as long as Cars.
	/// </summary>
	public Transform[] Cars;
	public Transform[] CarSpecs;
	
	/// <summary>
	/// ResetPrices overwrites the entry of every owned car with 0, so at runtime an owned car's
	/// price reads 0 rather than its inspector value.
	/// </summary>
	public int[] PriceArray;
	DialogButton NextCarButton;
	DialogButton PreviousCarButton;
	DialogButton SelectButton;
	DialogButton BackButton;
	DialogButton CarBuyButton;
	/// <summary>
	/// Kept between 0 and Cars.Length-1 because Next and Previous hide their buttons at the two
	/// ends.
	/// </summary>
	int selectedIndex;
	DialogButton unlockAllButton;
	TextMesh text_price;
	TextMesh text_totalCash;
	GameObject LockedDialog;
	GameObject LockedDialogOkButton;
	Transform LockSprite;
	SceneSwitcher sceneSwitcher;
	GameObject ButtonSoundObject;
	
	
	/// <summary>
	/// Unity calls this before Start on the first enable, when the button and sprite fields are
	/// still null; the null checks skip them then. On later enables it returns the view to the
	/// first car with Previous hidden.
	/// </summary>
	void OnEnable()	{
		selectedIndex = 0;
		if(Cars!=null)
		{
			for(int i = 0; i<Cars.Length ;i++)
			{
				Cars[i].gameObject.SetActive(false);
				CarSpecs[i].gameObject.SetActive(false);
			}
			Cars[selectedIndex].gameObject.SetActive(true);
			CarSpecs[selectedIndex].gameObject.SetActive(true);
			if(NextCarButton)
			{
				NextCarButton.gameObject.SetActive(true);
				PreviousCarButton.gameObject.SetActive(false);
			}
			if(LockSprite!=null)
			{
				LockSprite.gameObject.SetActive(false);
			}
			if(unlockAllButton)
			{
				// Unlock-all stays visible while the last car's flag is still 0, a missing key
				// counting as 0.
				unlockAllButton.gameObject.SetActive(PlayerPrefs.GetInt("car"+(Cars.Length-1),0)==0);
			}
			if(CarBuyButton)
			{
				CarBuyButton.gameObject.SetActive(false);
			}
		}
	}
	
	void Start() {
		// Only logs the saved lock state of each car; nothing is changed here.
		for(int i=0;i<PriceArray.Length ;i++)
		{
			if (PlayerPrefs.GetInt("car"+i)==1) { 
				Debug.Log("Car "+ i + " is Unlocked ");
			}
			else if (PlayerPrefs.GetInt("car"+i)==0) { 
				Debug.Log("Car "+ i + " is Locked ");
			}
		}
		
		// Cars 0 to 2 are marked owned on every start, so they are selectable and, after
		// ResetPrices, priced 0 whatever was saved before.
		PlayerPrefs.SetInt("car0",1);
		PlayerPrefs.SetInt("car1",1);
		PlayerPrefs.SetInt("car2",1);
		PlayerPrefs.Save();
		
		
		text_price = GameObject.Find("text_price").GetComponent<TextMesh>();
		text_totalCash = GameObject.Find("text_totalcash").GetComponent<TextMesh>();
		text_totalCash.text = PlayerPrefs.GetInt("totalcash",0)+"";
		
		selectedIndex = 0;
		NextCarButton = GameObject.Find("NextButton").GetComponent<DialogButton>();
		NextCarButton.TouchDown_Click_Event += NextCarButton_ClickListener;
		PreviousCarButton= GameObject.Find("PrevButton").GetComponent<DialogButton>();
		PreviousCarButton.TouchDown_Click_Event += PreviousCarButton_ClickListener;
		SelectButton= GameObject.Find("SelectButton").GetComponent<DialogButton>();
		SelectButton.TouchDown_Click_Event += SelectCarButton_ClickListener;
		BackButton= GameObject.Find("BackButton").GetComponent<DialogButton>();
		BackButton.TouchDown_Click_Event += BackCarButton_ClickListener;
		
		CarBuyButton = GameObject.Find("CarBuyButton").GetComponent<DialogButton>();
		CarBuyButton.TouchDown_Click_Event += CarBuyButtonClick;
		CarBuyButton.gameObject.SetActive(false);
		
		LockedDialog = GameObject.Find("LockedDialog").gameObject;
		LockedDialogOkButton = GameObject.Find("LockedDialogOkButton").gameObject;
		LockedDialogOkButton.GetComponent<DialogButton>().TouchDown_Click_Event += LockedDialogOkButton_OnClick;
		LockedDialog.SetActive(false);
		
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		
		// selectedIndex was just set to 0, so Previous starts hidden.
		PreviousCarButton.gameObject.SetActive(selectedIndex>0);
		
		for(int i = 0; i<Cars.Length ;i++){
			Cars[i].gameObject.SetActive(false);
		}
		Cars[selectedIndex].gameObject.SetActive(true);
		CarSpecs[selectedIndex].gameObject.SetActive(true);
		text_price.text = PriceArray[selectedIndex]+"";
		LockSprite = GameObject.Find("LockSprite").transform;
		LockSprite.gameObject.SetActive(false);
		
		unlockAllButton = GameObject.Find("UnlockAllButton").GetComponent<DialogButton>();
		unlockAllButton.TouchDown_Click_Event += UnlockButtons_onClick;
		unlockAllButton.gameObject.SetActive(PlayerPrefs.GetInt("car"+(Cars.Length-1),0)==0);
		
		// Runs after the price text is set, so a first car that is already owned shows 0.
		ResetPrices();
	}
	
	
	/// <summary>
	/// With totalcash 500 and a price of 300, the car is marked owned, 200 is stored back and
	/// ResetPrices shows a price of 0. With less cash than the price, nothing but the final Save
	/// happens, and the locked dialog opens.
	/// </summary>
	public void CarBuyButtonClick(GameObject sender){
		Debug.Log("CarBuy Button Clicked ");
		ButtonSoundObject.audio.Play();
		int totalCash = PlayerPrefs.GetInt("totalcash",0);
		if(totalCash>=PriceArray[selectedIndex])
		{
			totalCash-=PriceArray[selectedIndex];
			PlayerPrefs.SetInt("car"+selectedIndex,1);
			PlayerPrefs.Save();
			GameConstants.selectedCarIndex = selectedIndex;
			CarBuyButton.gameObject.SetActive(false);
			LockSprite.gameObject.SetActive(false);
			PlayerPrefs.SetInt("totalcash",totalCash);
			text_totalCash.text = PlayerPrefs.GetInt("totalcash",0)+"";
			ResetPrices();
		}else{
			ShowLockedDialog();
		}
		PlayerPrefs.Save();
	}
	
	
	public void UnlockButtons_onClick(GameObject sender){
		
		ButtonSoundObject.audio.Play();		
		// Stores 1 in GameConstants.lastLevelIndex before loading the scene named Store.
		GameConstants.lastLevelIndex = 1;
		Application.LoadLevel("Store");
	}
	
	
	/// <summary>
	/// For either unlock product id, every car's flag is set to 1 and the lock sprite, buy button
	/// and unlock-all button are hidden. The unlock-everything id additionally saves its own flag.
	/// </summary>
	public void StoreSuccessfullPurchaseEventListener(string productId)
	{
		ButtonSoundObject.audio.Play();
		string bundleid = "";
		Debug.Log("**** CarSelectionScript:  StoreSuccessPurchaseEventListener "+bundleid+".unlockcars");
		if(productId==bundleid+".unlockcars"||productId==bundleid+".unlockeverything")
		{
			unlockAllButton.gameObject.SetActive(false);
			
			for(int i=0;i<Cars.Length;i++)
			{
				PlayerPrefs.SetInt("car"+i,1);
			}
			PlayerPrefs.Save();
			if(unlockAllButton!=null)
			{
				unlockAllButton.SetActive(false);
			}
			
			LockSprite.gameObject.SetActive(false);
			
			if(CarBuyButton)
			{
				CarBuyButton.gameObject.SetActive(false);
			}
			
			ResetPrices();
			
			PlayerPrefs.SetInt("unlockcars",1);
			PlayerPrefs.Save();
			
			
		}
		if(productId==bundleid+".unlockeverything")
		{
			PlayerPrefs.SetInt("unlockeverything",1);
			PlayerPrefs.Save();
		}
	}
	
	
	/// <summary>
	/// A car is zeroed only when its flag is exactly 1; a missing key reads as 0 and keeps its
	/// price. The current car's price is then shown.
	/// </summary>
	public void ResetPrices()
	{
		for(int i=0;i<PriceArray.Length ;i++)
		{
			if (PlayerPrefs.GetInt("car"+i)==1) { 
				PriceArray[i] = 0;
			}
		}
		
		text_price.text = PriceArray[selectedIndex]+"";
	}
	
	/// <summary>
	/// DialogButton.SetActive only clears that button's input flag. Select and Back stay visible
	/// but ignore taps while the dialog is open, until the OK handler sets them back.
	/// </summary>
	public void ShowLockedDialog(){
		LockedDialog.SetActive(true);
		SelectButton.SetActive(false);
		BackButton.SetActive(false);
	}
	
	public void LockedDialogOkButton_OnClick(GameObject sender){
		ButtonSoundObject.audio.Play();
		LockedDialog.SetActive(false);
		SelectButton.SetActive(true);
		BackButton.SetActive(true);
	}
	
	public void NextCarButton_ClickListener(GameObject sender){
		ButtonSoundObject.audio.Play();
		Cars[selectedIndex].gameObject.SetActive(false);
		CarSpecs[selectedIndex].gameObject.SetActive(false);
		// The index only advances while Next is shown. Next hides once the new index is
		// Cars.Length-1: with 4 cars, going from 2 to 3 gives 3<3, which is false.
		if(NextCarButton.gameObject.activeSelf) {
			selectedIndex++;
		}
		
		NextCarButton.gameObject.SetActive(selectedIndex<Cars.Length-1);
		PreviousCarButton.gameObject.SetActive(true);
		CarSpecs[selectedIndex].gameObject.SetActive(true);
		
		// The lock sprite and the buy button are both shown exactly when the newly shown car's
		// flag is 0.
		LockSprite.gameObject.SetActive(PlayerPrefs.GetInt("car"+selectedIndex,0)==0);
		CarBuyButton.gameObject.SetActive(LockSprite.gameObject.activeSelf);
		Cars[selectedIndex].gameObject.SetActive(true);
		
		text_price.text = PriceArray[selectedIndex]+"";
	}
	
	public void PreviousCarButton_ClickListener(GameObject sender){
		ButtonSoundObject.audio.Play();
		CarSpecs[selectedIndex].gameObject.SetActive(false);
		Cars[selectedIndex].gameObject.SetActive(false);
		// Mirrors Next: the index only drops while Previous is shown, and Previous hides again at
		// index 0.
		if(PreviousCarButton.gameObject.activeSelf){
			selectedIndex--;
		}
		CarSpecs[selectedIndex].gameObject.SetActive(true);
		LockSprite.gameObject.SetActive(PlayerPrefs.GetInt("car"+selectedIndex,0)==0);
		CarBuyButton.gameObject.SetActive(LockSprite.gameObject.activeSelf);
		
		NextCarButton.gameObject.SetActive(true);
		PreviousCarButton.gameObject.SetActive(selectedIndex>0);
		Cars[selectedIndex].gameObject.SetActive(true);
		
		text_price.text = PriceArray[selectedIndex]+"";
	}
	
	public void SelectCarButton_ClickListener(GameObject sender){
		ButtonSoundObject.audio.Play();
		// A locked car opens the dialog. Otherwise the index is stored for the next scenes, an
		// interstitial is shown while the remove-ads pref is 0, and level selection is loaded.
		if(PlayerPrefs.GetInt("car"+selectedIndex,0)==0)
		{
			ShowLockedDialog();
		}
		else
		{
			GameConstants.selectedCarIndex = selectedIndex;
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs)==0)
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
			sceneSwitcher.LoadLevelSelectionScene(sceneSwitcher.GetCarSelectionScene());
		}
		
	}
	
	public void BackCarButton_ClickListener(GameObject sender){
		ButtonSoundObject.audio.Play();
		Application.LoadLevel(0);
		sceneSwitcher.LoadMainMenuScene(sceneSwitcher.GetCarSelectionScene());
	}
}
