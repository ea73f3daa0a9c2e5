// Stand-in for the billing plug-in. It answers unpaid: Purchase and Restore print the refusal and
// change nothing. Only tests set paid; a paid "removeAds" then disables the ads.
using UnityEngine;

public class PurchaseHandler : MonoBehaviour
{
	public static bool paid;

	public void Purchase(string productId)
	{
		if (!paid) { Debug.Log("PurchaseHandler: " + productId + " not paid"); return; }
		if (productId == "removeAds") GameConstants.DisableAds();
	}

	public void Restore() { Debug.Log("PurchaseHandler: nothing to restore"); }
}
