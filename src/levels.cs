/*
 * Sets up the chosen level and decides when its mission is done. Start clears the four counters
 * that Point triggers raise (Destination circlevalue, Checkpoint squarevalue, Refuel
 * pentagonvalue, RepairShop firevalue), takes the Game component of the bike at
 * GameConstants.selectedCarIndex, and activates the level object for the saved PlayerPrefs
 * "level". Update then checks that level's counter targets every frame.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	public GameObject[] level;
	int levelvalue = 1;

	Game game;
	public GameObject[] bike;

	// Use this for initialization
	void Start () 
	{
		GameConstants.circlevalue = 0;
		GameConstants.firevalue = 0;
		GameConstants.pentagonvalue = 0;
		GameConstants.squarevalue = 0;

		GameObject currentBike = bike [GameConstants.selectedCarIndex];
		Debug.Log (currentBike.name);
		game = currentBike.GetComponent<Game> (); 
		Debug.Log (PlayerPrefs.GetInt ("level"));
		levelvalue = PlayerPrefs.GetInt ("level");
		// Saved levels count from 1 and the array from 0, so level 3 activates level[2].
		levelvalue = levelvalue - 1;

		level [levelvalue].SetActive (true);

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Targets use exact equality, so level 3 completes at squarevalue 2 but not at 3. While
		// the counts stay at target, MissionComplete is called again every frame. A level number
		// with no case here gets no check.
		switch (PlayerPrefs.GetInt ("level")) {

		case 1: if (GameConstants.circlevalue == 1) {
				game.MissionComplete ();
				Debug.Log ("levels 1");
			}
			break;

		case 2: if (GameConstants.circlevalue == 1 && GameConstants.squarevalue == 1) {
				game.MissionComplete ();
				Debug.Log ("levels  2 circle value");
			}
			break;

		case 3: if (GameConstants.squarevalue == 2) {
				game.MissionComplete ();
				Debug.Log ("levels 3");
			}
			break;

		case 4:if (GameConstants.circlevalue == 1 && GameConstants.squarevalue == 1) {
				game.MissionComplete ();
				Debug.Log ("levels 4");
			}
			break;

		case 5: if (GameConstants.squarevalue == 2) {
				game.MissionComplete ();
				Debug.Log ("levels 5");
			}
			break;

		case 6: if (GameConstants.squarevalue == 1&&GameConstants.pentagonvalue==1) {
				game.MissionComplete ();
				Debug.Log ("levels 6");
			}
			break;

		case 7: if (GameConstants.circlevalue == 1 && GameConstants.squarevalue == 2) {
				game.MissionComplete ();
				Debug.Log ("levels 7");
			}
			break;

		case 8: if (GameConstants.pentagonvalue == 1 && GameConstants.squarevalue == 2) {
				game.MissionComplete ();
				Debug.Log ("levels 8");
			}
			break;

		case 9: if (GameConstants.circlevalue == 1 && GameConstants.squarevalue == 2) {
				game.MissionComplete ();
				Debug.Log ("levels 8");
			}
			break;

		case 10: if ( GameConstants.pentagonvalue == 1 && GameConstants.squarevalue == 1&& GameConstants.circlevalue==1) {
				game.MissionComplete ();
			}
			break;

		// Levels 11 and 14 are the only ones that count a repair shop visit.
		case 11: if ( GameConstants.firevalue == 1 && GameConstants.squarevalue == 2) {
				game.MissionComplete ();
			}
			break;

		case 12:
			if (GameConstants.circlevalue == 1 && GameConstants.squarevalue == 2) {
				game.MissionComplete ();
			}
			break;

		// Levels 13 to 15 all need three checkpoints, and since a Point deactivates itself after
		// counting, each must be a separate Checkpoint trigger.
		case 13: if ( GameConstants.pentagonvalue == 1 && GameConstants.squarevalue ==3) {
				game.MissionComplete ();
			}
			break;

		case 14: if ( GameConstants.firevalue == 1 && GameConstants.squarevalue ==3) {
				game.MissionComplete ();
			}
			break;

		case 15: if ( GameConstants.pentagonvalue == 1 && GameConstants.squarevalue ==3 && GameConstants.circlevalue==1) {
				game.MissionComplete ();
			}
			break;
		}
	}
}
