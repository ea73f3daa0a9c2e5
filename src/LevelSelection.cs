/*
 * Runs a level-select strip that can be dragged sideways. Start reads saved progress from
 * PlayerPrefs, finds UI objects by name, wires DialogButton click events and adds a LevelCheck,
 * holding a zero-based index and a lock state, to each child named "LevelN". A mouse release that
 * was not a drag raycasts for "Level" colliders. It shows the locked dialog, or highlights the
 * level and stores its index in GameConstants.levelNo. Fly saves that level one-based and loads
 * Game. The unlock buttons load Store, and a purchase or the saved "unlocked" flag clears every
 * lock.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	Vector3 startingPoint;
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 scanPos;
	Vector3 diff;
	float oldPoint;
	float dragIncrement;
	public Camera cam;
	bool disableSelection = false;
	Transform[] LevelsArray;
	public GameObject BackButton;
	public GameObject FlyButton;
	GameObject HoverSprite;
	public GameObject LevelLength;
	public GameObject Prefab_LockedBg;
	GameObject ButtonSoundObject;
	public GameObject LockedDialog;
	public GameObject LockedDialogOkButton;
	SceneSwitcher sceneSwitcher;
	public GameObject icon;
	/// <summary>
	/// Read from "unlockedlevels", which is 0 when the key is missing; level indices above this
	/// value are locked.
	/// </summary>
	int unlockedLevels;

	public GameObject hover;
	TextMesh LevelText;
	
	DialogButton unlockNowButton;
	DialogButton unlockAllButton;

	/// <summary>
	/// On first activation this runs before Start, while the unlock buttons and LevelCheck
	/// components are still absent, which is why CheckLevelStatus null-checks both.
	/// </summary>
	void OnEnable(){
		CheckLevelStatus();
	}
	// Use this for initialization
	void Start ()
	{
		//unlocked levels;
		unlockedLevels = PlayerPrefs.GetInt("unlockedlevels");
		// Passing unlockedLevels + 1 matches the test below: with 2 saved, Level1 to Level3
		// (indices 0 to 2) are treated as open.
		unlockLevels(unlockedLevels + 1);
		print ("Unlocked Levels PerefsSaved=" + unlockedLevels);
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");	

		BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;
		FlyButton.GetComponent<DialogButton>().TouchDown_Click_Event += SelectButton_OnClick;
		HoverSprite = GameObject.Find("Hover");
		
		// The parent of "LevelLength" replaces the assigned object; its first child's x becomes
		// the left bound of the strip drag.
		LevelLength = GameObject.Find("LevelLength").transform.parent.gameObject;
		
		unlockAllButton = GameObject.Find("UnlockAllButton").GetComponent<DialogButton>();
		unlockAllButton.TouchDown_Click_Event += UnlockButtons_onClick;
		
		unlockNowButton = GameObject.Find("UnlockNowButtons").GetComponent<DialogButton>();
		unlockNowButton.TouchDown_Click_Event += UnlockButtons_onClick;
		
		LevelText = GameObject.Find("LevelText").GetComponent<TextMesh>();
		LockedDialog = GameObject.Find("LockedDialog").gameObject;
		LockedDialogOkButton = GameObject.Find("LockedDialogOkButton").gameObject;
		LockedDialogOkButton.GetComponent<DialogButton>().TouchDown_Click_Event += LockedDialogOkButton_OnClick;
		LockedDialog.SetActive(false);
		for( int i = 0; i < this.transform.childCount; i++ ){
			Transform t = this.transform.FindChild("Level" + (i + 1));
			if( t != null ){
				LevelCheck levelCheck = t.gameObject.AddComponent<LevelCheck>();
				levelCheck.tagging =i;
				
				// With unlockedLevels 2, Level4 and later each get a LockedBg instance parented to
				// them.
				if(i > unlockedLevels) {
					GameObject go = GameObject.Instantiate(Prefab_LockedBg, Vector3.zero, Quaternion.identity) as GameObject;
					go.transform.parent = levelCheck.transform;
					levelCheck.isLocked = true;
				}
				else{
					levelCheck.isLocked = false;
				}
			}
		}
	}
	public void CheckLevelStatus() {
		
		if( PlayerPrefs.GetInt("unlocked",0) == 1 ) {
			
			if( unlockNowButton != null) {
				unlockNowButton.gameObject.SetActive( false );
			}
			if( unlockAllButton != null) {
				unlockAllButton.gameObject.SetActive( false );
			}
			
			GameObject[] locksprite = GameObject.FindGameObjectsWithTag("LockSprite");
			int locksCount = locksprite.Length;
			
			for( int i = 0; i < this.transform.childCount; i++ ){
				Transform t = this.transform.FindChild("Level" + (i + 1));
				if( t != null ){
					LevelCheck levelCheck = t.gameObject.GetComponent<LevelCheck>();
					if(levelCheck != null) {
						levelCheck.isLocked = false;
					}
				}
			}
			// Lock visuals are found by the LockSprite tag and destroyed, not hidden.
			for(int i=0; i<locksCount; i++) {
				Destroy(locksprite[i].gameObject);
			}
		}
	}
	
	public void UnlockButtons_onClick( GameObject sender ){
		GameConstants.lastLevelIndex = 2;
		
		Application.LoadLevel("Store");
	}
	/// <summary>
	/// Both unlock products hide the unlock buttons, save totalLevels and the "unlocked" flag, open
	/// every LevelCheck, destroy LockSprite objects and close the locked dialog. The
	/// unlockeverything product also saves its own flag.
	/// </summary>
	public void StoreSuccessfullPurchaseEventListener(string productId) {
		string bundleid = "";
		
		print("**** Level Selection:  StoreSuccessPurchaseEventListener " + bundleid + ".unlockall");
		
		if( productId == bundleid + ".unlockall" 
			|| productId == bundleid + ".unlockeverything") {
			
			unlockAllButton.gameObject.SetActive( false );
			unlockNowButton.gameObject.SetActive( false );
			
			PlayerPrefs.SetInt("unlockedlevels",GameConstants.totalLevels);
			
			PlayerPrefs.SetInt("unlocked",1);
			PlayerPrefs.Save();
			
			GameObject[] locksprite = GameObject.FindGameObjectsWithTag("LockSprite");
			int locksCount = locksprite.Length;
			
			for( int i = 0; i < this.transform.childCount; i++ ){
				Transform t = this.transform.FindChild("Level" + (i + 1));
				if( t != null ){
					LevelCheck levelCheck = t.gameObject.GetComponent<LevelCheck>();
					levelCheck.isLocked = false;
				}
			}
			for(int i=0; i<locksCount; i++) {
				Destroy(locksprite[i].gameObject);
			}
			// Calls the OK handler directly so that the dialog closes and Fly and Back become
			// usable again.
			LockedDialogOkButton_OnClick(LockedDialog);
		}
		
		if( productId == bundleid + ".unlockeverything" ) {
			PlayerPrefs.SetInt("unlockeverything",1);
			PlayerPrefs.Save();
		}
		
	}
	
	public void LockedDialogOkButton_OnClick(GameObject sender) {
		LockedDialog.SetActive(false);
		FlyButton.GetComponent<DialogButton>().SetActive(true);
		BackButton.GetComponent<DialogButton>().SetActive(true);
		
	}
	
	/// <summary>
	/// While the dialog is active, OnMouseDown, OnMouseDrag and the release check in Update all do
	/// nothing.
	/// </summary>
	public void ShowLockedDialog()
	{
		
		LockedDialog.SetActive(true);
		FlyButton.GetComponent<DialogButton>().SetActive(false);
		BackButton.GetComponent<DialogButton>().SetActive(false);
		
	}
	
	public void SelectButton_OnClick( GameObject sender ){
		ButtonSoundObject.audio.Play();
		// levelNo is zero-based, so the third level (tagging 2) saves "level" as 3.
		PlayerPrefs.SetInt("level",GameConstants.levelNo+1);
		PlayerPrefs.Save();
		Application.LoadLevel("Game");
	}
	
	public void BackButton_OnClick( GameObject sender ){
		ButtonSoundObject.audio.Play();
		sceneSwitcher.LoadCarSelectionScene(sceneSwitcher.GetLevelSelectionScene());
	}
	void OnMouseDown()
	{
		if(LockedDialog.activeSelf)
			return;

		scanPos = transform.position;
		// Keeping the screen depth of the strip lets ScreenToWorldPoint map the mouse back onto
		// the strip's own depth.
		screenPoint = this.cam.WorldToScreenPoint(scanPos);
		offset = scanPos - this.cam.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x,
				                      		Input.mousePosition.y, screenPoint.z));
		 oldPoint = Input.mousePosition.x;
	}
	
	void OnMouseDrag()
	{
		if(LockedDialog.activeSelf)
			return;

		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,
		                                     Input.mousePosition.y, screenPoint.z);

		// OnMouseDown runs again at the end of each drag frame and resets oldPoint, so this
		// 1.3-pixel threshold measures movement per frame; once passed, the next release selects
		// nothing.
		if(Mathf.Abs(Input.mousePosition.x - oldPoint) >= 1.3f)
		   disableSelection =true;

		Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint) + offset;

		// Mathf.Clamp keeps x between the LevelLength child's x and -100; y and z stay unchanged.
		transform.position =
				new Vector3(Mathf.Clamp(curPosition.x,
				                                LevelLength.transform.GetChild(0).position.x,
				                                -100f),
				            			transform.position.y,
				            			transform.position.z);
		OnMouseDown();
	}

	void Update(){
		// Polling the button here catches a release anywhere on screen, not only over this
		// collider.
		if( Input.GetMouseButtonUp( 0 ) && !LockedDialog.activeSelf){
			OnMouseUpEvent();
		}
	}

	void setLevelDefault()
	{
		// Reloads the plain sprite for each level, which clears the "-2" highlight of the previous
		// selection.
		for(int i=0; i<this.transform.childCount; ++i){
			Transform level = this.transform.FindChild("Level" + (i+1));
			level.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/Level Selection/Levels/" + (i+1), typeof(Sprite)) as Sprite;
		}
	}

	void unlockLevels(int num)
	{
		for(int i=0; i<num && i<this.transform.childCount; ++i)
		{
			GameObject level = this.transform.FindChild("Level" + (i+1)).gameObject;
			// Hides the first child of each of the first num levels.
			level.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	 
	RaycastHit[] hits;
	void OnMouseUpEvent(){
		setLevelDefault();
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		oldPoint = Input.mousePosition.x;
		// Every "Level" collider along the ray is handled; disableSelection is reset after the
		// loop, so a drag blocks only this one release.
		hits = Physics.RaycastAll(ray);
		for(int i =0; i< hits.Length; i++) {
			RaycastHit hit = hits[i];
			if ( hit.collider != null  && hit.collider.tag == "Level" && !disableSelection) {
					
				ButtonSoundObject.audio.Play();

				if(hit.collider.GetComponent<LevelCheck>().isLocked)
					ShowLockedDialog();

				else{
					Vector3 position = hit.collider.transform.position;
					GameConstants.levelNo = hit.collider.GetComponent<LevelCheck>().tagging;
					print("levelno"+(GameConstants.levelNo + 1));
					int levelNumber = GameConstants.levelNo +1 ;
					hit.collider.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/Level Selection/Levels/" +levelNumber +"-2", typeof(Sprite)) as Sprite;
					print("2D/levelselection/Levels" +levelNumber + "-2");
					
					LevelText.text = "Level "+ (GameConstants.levelNo + 1);
					hover.SetActive(true);
					icon.GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/Level Selection/level images/" +levelNumber, typeof(Sprite)) as Sprite;

				}
			}
		}
		disableSelection = false;
	}
}
