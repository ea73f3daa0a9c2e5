using UnityEngine;

public class RenderOrder : MonoBehaviour 
{
	public int order;
	
	// Use this for initialization
	void Start () 
	{
		// Applied once at start. Later changes to order are not picked up.
		renderer.sortingOrder = order; 
	}
}
