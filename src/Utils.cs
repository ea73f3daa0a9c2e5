using UnityEngine;

public class Utils
{
	public Utils()
	{
	}
	
	// Get X with respect with width
	public static float getX(float valX)
	{
		//calculate percentage
		float percentageOfWidth = ((valX/800)*100);
		
		//calculate X as per screen width
		return ((percentageOfWidth/100)*Screen.width);
	}

	// Get Y with respect with height
	public static float getY(float valY)
	{
		//calculate percentage
		float percentageOfHeight = ((valY/480)*100);
		
		//calculate Y as per screen Height
		return ((percentageOfHeight/100)*Screen.height);
	}	

	public bool isBackKeyPressed() 
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
}
