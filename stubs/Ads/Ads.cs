// Plain stand-ins for the two ad SDKs (AdfurikunUtility and iMobile): they print the call and show
// no ad. Nothing is shown, nothing is bought.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public void showIntersAd(GameObject goAdfurikun, int iAdNo)
	{
		Debug.Log("AdfurikunUtility.showIntersAd(" + goAdfurikun.name + ", " + iAdNo + "): no ad shown");
	}
}

public class iMobile
{
	public static void hideIMobileAdView(int iAdViewId)
	{
		Debug.Log("iMobile.hideIMobileAdView(" + iAdViewId + ")");
	}
}
