/*
 * Swaps the chain between two materials every 0.1 seconds, from 0.1 seconds after start, and stops
 * swapping after 12 seconds by disabling itself and cancelling the repeat.
 */
using UnityEngine;

public class ChainAnimation : MonoBehaviour {
	public GameObject bikeChain;
	public Material chainMaterial1;
	public Material chainMaterial2;
	int materialCount=1;
	// Use this for initialization
	void Start () {
		InvokeRepeating("chainAnimation",0.1f,0.1f);
		Invoke("stopAnimation",12);
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// materialCount tracks which material is on: 1 switches to the second, 2 switches back.
	/// </summary>
	void chainAnimation(){
		if(materialCount == 1){
			bikeChain.renderer.material = chainMaterial2;
			materialCount++;
		}else if(materialCount == 2){
			bikeChain.renderer.material = chainMaterial1;
			materialCount = 1;
		}
	}
	
	void stopAnimation(){
		gameObject.GetComponent<ChainAnimation>().enabled = false;
		CancelInvoke("chainAnimation");
	}
}
