/*
 * Counts down a per-level time limit each frame and shows what remains on the attached TextMesh.
 * Start reads the level number from PlayerPrefs to pick the limit, and Update ends the level once
 * it runs out. Update also adds up elapsedTime for other code to read.
 */
using UnityEngine;

public class LevelTime : MonoBehaviour {
	float levelTime;
	public float elapsedTime;
	float minutes,seconds,hours;
	TextMesh textMesh;
	// Use this for initialization
	void Start () {
		textMesh = gameObject.GetComponent<TextMesh>();
		// A level outside 0 to 15 leaves levelTime at 0, so the first Update ends the level.
		setLevelTime();
	}	
	// Update is called once per frame
	void Update () {
		levelTime -= Time.deltaTime;
		elapsedTime+= Time.deltaTime;
		// Records why the game ended, then loads the "Game Over" scene.
		if(levelTime<=0) {
			PlayerPrefs.SetString("GameOver","TimeUp");
			PlayerPrefs.Save();
			Application.LoadLevel("Game Over");
		} 
		calculateTimeValues();
		string s=string.Empty;
		// minutes and hours hold whole totals, not remainders, so each prefix shows only past 60
		// or 3600 seconds.
		if(hours>1) {
			s+= (int)hours+ ":";
		} 
		if(minutes>1) {
			s+= (int)minutes + ":";
		} 
		// The seconds get two digits only after a minutes prefix, e.g. 125 s gives "2:05" and 45 s
		// gives "45".
		s+=((int)seconds).ToString(minutes>1?"00":"0");
		textMesh.text = s;
	}

	void calculateTimeValues() {
		minutes = levelTime/60;
		hours = minutes/60;
		seconds = levelTime %60;
	}

	void setLevelTime() {
		int level = PlayerPrefs.GetInt("level");
		switch(level) {
		case 0:levelTime = 2000;break;
		case 1:levelTime = 120.0f;break;
		
		case 2:levelTime = 150.0f;break;
		
		case 3:levelTime = 180.0f;break;
		
		case 4:levelTime = 210.0f;break;
		
		case 5:levelTime = 240.0f;break;
		
		case 6:levelTime = 300.0f;break;

		case 7:levelTime = 400.0f;break;
		case 8:levelTime = 500.0f;break;
		case 9:levelTime = 550.0f;break;
		case 10:levelTime = 600.0f;break;
		case 11:levelTime = 700.0f;break;

		case 12:levelTime = 750.0f;break;
		case 13:levelTime = 800.0f;break;
		case 14:levelTime = 900.0f;break;
		case 15:levelTime = 950.0f;break;
		}
		// Saves the starting limit, with its fraction dropped.
		PlayerPrefs.SetInt("Time",(int)levelTime);
	}
}
