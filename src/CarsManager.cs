/*
 * Collects the children of CarPoints, then activates the car chosen on the selection screen and
 * the gameplay object.
 */
using UnityEngine;
using System.Collections;

public class CarsManager : MonoBehaviour {
	public GameObject[] Cars;
	public GameObject GamePlayObject;
	
	public GameObject CarPoints;
	
	ArrayList paths;
	
	// Use this for initialization
	void Start () {
		paths = new ArrayList();
		
		for(int i = 0; i < CarPoints.transform.childCount; i++) {
			paths.Add(CarPoints.transform.GetChild(i));
		}
		
		Cars[GameConstants.selectedCarIndex].SetActive(true);
		GamePlayObject.SetActive(true);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
