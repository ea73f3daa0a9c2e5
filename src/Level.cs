/*
 * Collects the PickPoint component of each child of this object into an array at Start.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	PickPoint[] pickPoints;
	
	void Start(){
		int count = this.transform.childCount;
		pickPoints = new PickPoint[count];
		for( int i = 0; i < count; i++ )
		{
			pickPoints[i] = this.transform.GetChild(i).GetComponent<PickPoint>();
		}
	}
}
