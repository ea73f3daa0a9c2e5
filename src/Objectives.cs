/*
 * Holds the per-level data for a mission scene: objective text, a sequence of integers per level,
 * and one child object per level. Awake fills the titles; Start collects the children, builds the
 * integer sequences, caches the car and switches on the current level's child. Every getter
 * indexes by GameConstants.levelNo, so that value must be a valid level index before Start runs
 * and before any getter is called.
 */
using UnityEngine;
using System.Collections;

public class Objectives : MonoBehaviour {
	public GameObject[] PickPoints;
	MissionLevels[] missionArray;
	/// <summary>
	/// Child transforms in hierarchy order, so child i is the object for level i.
	/// </summary>
	public ArrayList levelsArray;
	ArrayList objectiveTitles;
	CarDriving car;

	void Awake () {
		// Filled in Awake rather than Start so GetObjectiveTitle already works in other scripts'
		// Start methods; entry i is the text for level i, and the fifteen entries cover levels 0
		// to 14.
		objectiveTitles = new ArrayList ();
		
		objectiveTitles.Add ("Drive the vehicle and pick the informer.");
		objectiveTitles.Add ("Pick up the passenger and drop the passenger to its \ndestination.");
		objectiveTitles.Add ("Pick up the passenger refuel the taxi and drop\n\n the passenger to its destination.");
		objectiveTitles.Add ("Pick up the passenger \n\ntake the passenger to the shopping mall.");
		objectiveTitles.Add ("Pick up the passenger, refuel the vehicle,\n\n drive passenger to shopping mall.");
		objectiveTitles.Add ("Pick up the passenger and drop the passenger to the\n\n shopping mall, re fuel the taxi.");
		objectiveTitles.Add ("Pick up the passenger from the shopping mall,\n\n re fuel the vehicle and drop the passenger\n\nto its destination.");
		objectiveTitles.Add ("Pick up the passenger take the passenger to the shopping mall,\n\n re fuel the vehicle and drop the passenger to its destination.");
		objectiveTitles.Add ("Pick up the passenger and drop the passenger\nto its destination,\n\n re fuel the taxi and pick the second passenger" +
			" from\n shopping mall and drop the passenger to its destination.");
		objectiveTitles.Add ("Re fuel the taxi, pick the passenger and then drop \n\nthe passenger to its destination.");
		objectiveTitles.Add ("Drive to the workshop for maintenance and then \n\npick the passenger and drop the passenger\nto its destination.");
		objectiveTitles.Add ("Repair the taxi from workshop, re fuel the taxi,\n\npick the passenger and drop the passenger\nto its destination.");
		objectiveTitles.Add ("Pick up the passenger and drop the passenger\nto the hospital.\n\nPick second passenger and take the passenger" +
			" \nto the shopping mall.");
		objectiveTitles.Add ("Pick up the passenger, re fuel the taxi and take \n the passenger to the shopping mall.\n\nTake the taxi to the workshop and then re fuel the" +
			" \nvehicle.");
		objectiveTitles.Add ("Pick up the passenger and drop the passenger to its \ndestination,\n\nre fuel the taxi and pick the second passenger and drop this" +
			" \npassenger to the shopping mall, \n\npick up the third passenger drop this passenger\n to the hospital.");
		
	}

	// Use this for initialization
	void Start () {
		levelsArray = new ArrayList ();

		for (int i = 0; i < transform.childCount; i++) {
			levelsArray.Add(transform.GetChild(i));
		}

		// Sized by GameConstants.totalLevels, but the assignments below address indices 0 to 14,
		// so a smaller total throws inside the try and the remaining entries are left unset.
		missionArray=new MissionLevels[GameConstants.totalLevels];

		for(int i=0;i<missionArray.Length;i++){
			missionArray[i]=new MissionLevels();
		}

		// Throws if no object is tagged Car, because GetComponent is called directly on the search
		// result.
		car=GameObject.FindGameObjectWithTag("Car").GetComponent<CarDriving>();

		// Each array is what GetMissionValues returns for that level; for example, level 2 gets 1,
		// 3, 2.
		try{
			missionArray[0].levelValues=new int[]{1};
			missionArray[1].levelValues=new int[]{1,2};
			missionArray[2].levelValues=new int[]{1,3,2};
			missionArray[3].levelValues=new int[]{1,5};
			missionArray[4].levelValues=new int[]{1,3,5};
			missionArray[5].levelValues=new int[]{1,5,3};
			missionArray[6].levelValues=new int[]{1,3,2};
			missionArray[7].levelValues=new int[]{3,1,2};
			missionArray[8].levelValues=new int[]{1,2,3,1,2};
			missionArray[9].levelValues=new int[]{3,1,2};
			missionArray[10].levelValues=new int[]{4,1,2};
			missionArray[11].levelValues=new int[]{4,3,1,2};
			missionArray[12].levelValues=new int[]{1,6,1,5};
			missionArray[13].levelValues=new int[]{1,3,5,4,3};
			missionArray[14].levelValues=new int[]{1,2,3,1,5,1,6};
		}catch(System.Exception ex){
			Debug.Log(ex.Message);
		}
		
		// Only the current level's child is activated here; the others keep whatever active state
		// they have in the scene.
		Transform trans=(Transform)levelsArray[GameConstants.levelNo];
		trans.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Hides the current level's object; it neither changes levelNo nor activates another level.
	/// </summary>
	public void NextLevel(){
		((Transform)levelsArray[GameConstants.levelNo]).gameObject.SetActive(false);
	}

	public string GetObjectiveTitle(){
		return (string)objectiveTitles[GameConstants.levelNo];
	}
	
	public int[] GetMissionValues(){
		return missionArray[GameConstants.levelNo].GetValues();
	}

	public CarDriving GetCar(){
		return car;
	}
}
