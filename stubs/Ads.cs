// Stand-ins for the two interstitial ad services (gameplay and menu): no ad service is called,
// showing an ad only logs that it was shown.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial() { Debug.Log("Interstitial ad shown (gameplay ad stand-in)"); }
}

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	public void showInterstitial() { Debug.Log("Interstitial ad shown (menu ad stand-in)"); }
}
