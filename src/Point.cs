using UnityEngine;

public class Point : BasePoint 
{
	/// <summary>
	/// These flags are static, so every Point shares them. Start on any Point clears all five.
	/// </summary>
	public static bool check = false;
	public static bool refuel;
	public static bool shopping;
	public static bool hospital;
	public static bool repair;
	public PickPoint parentPoint;
	// Use this for initialization
	void Start () 
	{
		check = false;
		refuel = false;
		 shopping= false;
		hospital = false;
		repair = false;
	}
	
	public override int GetTagging ()
	{
		return base.GetTagging ();
	}
	
	/// <summary>
	/// Only a collider tagged "bike" counts. The object's own name picks which flag is set or which
	/// mission counter of levels.cs goes up (Checkpoint squarevalue, Destination circlevalue, Refuel
	/// pentagonvalue, RepairShop firevalue), and the point then deactivates itself.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if(collider.transform.tag == "bike")
		{
			if(transform.name == "Pick")
			{
				check = true;

				gameObject.SetActive(false);
			}
			if(transform.name == "Refuel")
			{
				refuel = true;
				GameConstants.pentagonvalue++;
				
				gameObject.SetActive(false);
			}
			if(transform.name == "ShoppingMall_1")
			{
				shopping = true;
				
				gameObject.SetActive(false);
			}
			if(transform.name == "Hospital")
			{
				Debug.Log("OnTriggerEnter " +  transform.name);
				hospital = true;
				
				gameObject.SetActive(false);
			}
			if(transform.name == "RepairShop")
			{
				repair = true;
				GameConstants.firevalue++;
				
				gameObject.SetActive(false);
			}
			if(transform.name == "Checkpoint")
			{
				GameConstants.squarevalue++;
				
				gameObject.SetActive(false);
			}
			if(transform.name == "Destination")
			{
				GameConstants.circlevalue++;
				
				gameObject.SetActive(false);
			}

		}
	}
}
