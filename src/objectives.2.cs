/*
 * Sets up what the scene shows for the saved level, once, when the scene starts. Start reads the
 * "level" integer from PlayerPrefs and runs it through a chain of separate if blocks. These blocks
 * turn on indicator objects and swap sprites on the seed, hull, harvest and parking objects. The
 * blocks don't exclude each other, so one level can pass several of them, and each block that
 * matches runs. Nothing changes after Start.
 */
using UnityEngine;

public class objectives : MonoBehaviour {

	/// <summary>
	/// These scene objects and sprites are assigned in the Inspector. Any field that Start uses for
	/// the current level must be set, or GetComponent on it throws.
	/// </summary>
	public GameObject seed;
	public GameObject hull;
	public GameObject harvest;
	public GameObject parking;
	public Sprite seedsprite;
	public Sprite hullsprite;
	public Sprite harvestsprite;
	public Sprite parkingsprite;
	public Sprite watersprite;
	public GameObject parkingpath;
	public GameObject land2indication;

	public GameObject help1;
	public GameObject help2;
	public GameObject help3;
	public GameObject help4;

	public GameObject indication1;
	// Use this for initialization
	void Start () {
		// Levels 8 through 15 all turn on land2indication. Level 8 keeps whatever sprite
		// land2indication already has, while the blocks below replace it for levels 9 to 15.
		// GetInt returns 0 when no level is saved, so then no block in Start matches and the scene
		// stays as authored.
		if(PlayerPrefs.GetInt ("level") <= 15 && PlayerPrefs.GetInt ("level") >= 8){
			land2indication.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("level") == 9){
			land2indication.SetActive (true);
			land2indication.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/seed_the_land",typeof(Sprite));
		}
		// Levels 10 to 13 share the same land2indication sprite and differ only in what
		// indication1 shows.
		if(PlayerPrefs.GetInt ("level") == 10 || PlayerPrefs.GetInt ("level") == 11 ||PlayerPrefs.GetInt ("level") == 12||PlayerPrefs.GetInt ("level") == 13){
			land2indication.SetActive (true);
			land2indication.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/spray_the_crops",typeof(Sprite));
			if(PlayerPrefs.GetInt ("level") == 10 ){
				indication1.SetActive (true);
				indication1.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/seed_the_land",typeof(Sprite));
			}
			if(PlayerPrefs.GetInt ("level") == 11 ){
				indication1.SetActive (true);
				indication1.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/spray_the_crops",typeof(Sprite));
			}
			if(PlayerPrefs.GetInt ("level") == 12 ){
				indication1.SetActive (true);
				indication1.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/ploughd",typeof(Sprite));
			}
			if(PlayerPrefs.GetInt ("level") == 13 ){
				indication1.SetActive (true);
				indication1.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/harvest_the_crops",typeof(Sprite));

			}
		}
		// Levels 14 and 15 show the same icon on both indicators.
		if(PlayerPrefs.GetInt ("level") == 14 || PlayerPrefs.GetInt ("level") == 15){
			land2indication.SetActive (true);
			land2indication.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/harvest_the_crops",typeof(Sprite));
			indication1.SetActive (true);
			indication1.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/icons/harvest_the_crops",typeof(Sprite));
		}



		// From here on, each block sets sprites on the objective renderers. A level not listed,
		// such as 16, leaves them as authored.
		if(PlayerPrefs.GetInt ("level") == 1){
			parking.GetComponent<SpriteRenderer> ().sprite = parkingsprite;
			parkingpath.SetActive (true);
			// GameObject.Find looks the object up by name at run time. It needs an active object
			// named water-drop_03 in the scene, or this line throws for level 1.
			GameObject.Find ("water-drop_03").GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load ("2D/icons/parking",typeof(Sprite));
		}
		if(PlayerPrefs.GetInt ("level") == 2){
			parking.GetComponent<SpriteRenderer> ().sprite = hullsprite;
		}
		if(PlayerPrefs.GetInt ("level") == 3){
			parking.GetComponent<SpriteRenderer> ().sprite = seedsprite;
		}
		if(PlayerPrefs.GetInt ("level") == 4){
			parking.GetComponent<SpriteRenderer> ().sprite = watersprite;
		}
		// This block is the only place that changes parking for level 14.
		if(PlayerPrefs.GetInt ("level") == 5 || PlayerPrefs.GetInt ("level") == 14){
			parking.GetComponent<SpriteRenderer> ().sprite = harvestsprite;
		}
		if(PlayerPrefs.GetInt ("level") == 13){
			parking.GetComponent<SpriteRenderer> ().sprite = harvestsprite;
			hull.GetComponent<SpriteRenderer> ().sprite = watersprite;
		}
		if(PlayerPrefs.GetInt ("level") == 6){
			parking.GetComponent<SpriteRenderer> ().sprite = hullsprite;
			harvest.GetComponent<SpriteRenderer> ().sprite = seedsprite;
		}
		if(PlayerPrefs.GetInt ("level") == 7){
			parking.GetComponent<SpriteRenderer> ().sprite = hullsprite;
			harvest.GetComponent<SpriteRenderer> ().sprite = seedsprite;
			hull.GetComponent<SpriteRenderer> ().sprite = watersprite;
		}
		if(PlayerPrefs.GetInt ("level") == 8){
			parking.GetComponent<SpriteRenderer> ().sprite = hullsprite;
			harvest.GetComponent<SpriteRenderer> ().sprite = seedsprite;
			hull.GetComponent<SpriteRenderer> ().sprite = watersprite;
			seed.GetComponent<SpriteRenderer> ().sprite = harvestsprite;
		}
		// Level 9 also ran the land2indication block near the top of Start, so both sets of
		// changes apply.
		if(PlayerPrefs.GetInt ("level") == 9){

			parking.GetComponent<SpriteRenderer> ().sprite = hullsprite;
			harvest.GetComponent<SpriteRenderer> ().sprite = seedsprite;

		}
		if(PlayerPrefs.GetInt ("level") == 10){

			parking.GetComponent<SpriteRenderer> ().sprite = seedsprite;
			harvest.GetComponent<SpriteRenderer> ().sprite = watersprite;

		}
		if(PlayerPrefs.GetInt ("level") == 11){

			parking.GetComponent<SpriteRenderer> ().sprite = watersprite;

		}
		// For example, level 12 ends with land2indication active showing spray_the_crops,
		// indication1 showing ploughd, parking showing hullsprite, harvest showing seedsprite and
		// hull showing watersprite.
		if(PlayerPrefs.GetInt ("level") == 12){

			parking.GetComponent<SpriteRenderer> ().sprite = hullsprite;
			harvest.GetComponent<SpriteRenderer> ().sprite = seedsprite;
			hull.GetComponent<SpriteRenderer> ().sprite = watersprite;

		}
		if(PlayerPrefs.GetInt ("level") == 15){

			parking.GetComponent<SpriteRenderer> ().sprite = harvestsprite;
			harvest.GetComponent<SpriteRenderer> ().sprite = watersprite;

		}


	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
