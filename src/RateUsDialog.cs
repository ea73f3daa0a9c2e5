/*
 * Holds the two buttons of a rating dialog, looked up by child name in Start. Enable and Disable
 * switch just those buttons, each only if it was found, while SetActive switches the dialog's
 * whole GameObject.
 */
using UnityEngine;

public class RateUsDialog : MonoBehaviour 
{
	public DialogButton RateUsButton;
	public DialogButton RateLaterButton;
	// Use this for initialization
	void Start () 
	{

		RateUsButton = transform.FindChild("RateButton").GetComponent<DialogButton>(); 
		RateLaterButton = transform.FindChild("RateLaterButton").GetComponent<DialogButton>(); 

	}
	
	public void Disable()
	{
		if (RateUsButton) 
		{
			RateUsButton.SetActive(false); 
		}
		
		if(RateLaterButton)
		{
			RateLaterButton.SetActive(false); 
		}
	}
	
	public void Enable()
	{
		if(RateUsButton)
		{
			RateUsButton.SetActive(true); 
		}
		
		if(RateLaterButton)
		{
			RateLaterButton.SetActive(true); 
		}
	}
	
	public void SetActive(bool isActive)
	{
		transform.gameObject.SetActive(isActive); 
	}
}
