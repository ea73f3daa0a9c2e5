/*
 * Activates the car picked by GameConstants.selectedCarIndex when the scene starts.
 */
using UnityEngine;

public class AnimationCarsManager : MonoBehaviour {

	public GameObject[] Cars;

	private void Start () {
		Cars[GameConstants.selectedCarIndex].SetActive(true);
	}
}
