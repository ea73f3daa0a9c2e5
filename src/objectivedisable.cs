/*
 * Shows the current level's objective text and, when tapped, switches from the objective screen to
 * driving. Start writes a fixed sentence into the TextMesh of levelTxt according to the saved
 * PlayerPrefs "level". OnMouseDown then turns on the joystick and hcamera and turns off hudcamera.
 * The text is display only: whether a level is finished is decided by the levels component from
 * the trigger counters.
 */
using UnityEngine;

public class objectivedisable : MonoBehaviour {

	public GameObject hudcamera;
	public GameObject levelTxt;
	public GameObject joystick;
	public GameObject hcamera;

	void Start ()
	{
		// Level numbers outside 1 to 15 match no case and leave whatever text the TextMesh already
		// had. Inside the strings, \n starts a new TextMesh line and \t indents after the number.
		switch (PlayerPrefs.GetInt ("level")) {
			
		case 1: levelTxt.transform.GetComponent<TextMesh> ().text = "1.Drive the bike and take it to the destination."; 
			break;
			
			
		case 2: levelTxt.transform.GetComponent<TextMesh> ().text = "2.Drive the bike and refill the fuel."; 
			break;
			
			
		case 3: levelTxt.transform.GetComponent<TextMesh> ().text = "3.Drive the bike to the repair shop."; 
			break;
			
			
		case 4: levelTxt.transform.GetComponent<TextMesh> ().text = "4.\tDrive the bike to Refill fuel, \ngo to the shopping mall.";
			break;
			
		case 5 : levelTxt.transform.GetComponent<TextMesh> ().text = "5.\tDrive the bike to the hospital and  \nthen go to  destination and park the bike.";
			break;
			
		case 6: levelTxt.transform.GetComponent<TextMesh> ().text = "6.\tDrive the bike to the hospital  \n go and refuel the bike.";
			break;
			
		case 7: levelTxt.transform.GetComponent<TextMesh> ().text = "7.\tGo to the shopping mall   \nand then go the destination.";
			break;
			
		case 8: levelTxt.transform.GetComponent<TextMesh> ().text = "8.\tGo to repair shop repair bike  \nthen go to the hospital.";
			break;
			
		case 9: levelTxt.transform.GetComponent<TextMesh> ().text = "9.\tDrive to the hospital then go to destination  \nand then go and refuel the bike.";
			break;

		case 10: levelTxt.transform.GetComponent<TextMesh> ().text = "10.\tRefuel the bike.\nGo to the shopping mall \nand go to the destination.";
			break;

		case 11: levelTxt.transform.GetComponent<TextMesh> ().text = "11.\tRepair the bike \nGo to the hospital get some medicines  \nDrop these medicines on destination  \nand refill the fuel.";
			break;

		case 12: levelTxt.transform.GetComponent<TextMesh> ().text = "12.\t12.\tDrive to the shopping mall \nDrop these things on destination. \nGo to the destination for sleep.";
			break;

		case 13: levelTxt.transform.GetComponent<TextMesh> ().text = "13.\tDrive to fuel station. \nGo to the hospital to get some medicines. \nDrop medicine on destination. \nGo for sleep on the destination.";
			break;

		case 14: levelTxt.transform.GetComponent<TextMesh> ().text = "14.\tDrive to shopping mall and get some grocery. \n drop grocery on destination.\nDrive to repair shop.  \nDrive to destination for sleep.";
			break;

		case 15: levelTxt.transform.GetComponent<TextMesh> ().text = "15.\tDrive to repair shop. \n Drive to fuel station. \n Collect the files from destination.  \nDrive to destination for sleep.";
			break;


			
		}
	}

	/// <summary>
	/// Unity calls OnMouseDown only for an object with a collider, so this object needs one for a
	/// tap to leave the objective screen.
	/// </summary>
	void OnMouseDown()
	{

		joystick.SetActive(true);
		hudcamera.SetActive (false);
		hcamera.SetActive (true);
		Debug.Log ("hello");


	}
	// Update is called once per frame
	void Update () {
	
	}
}
