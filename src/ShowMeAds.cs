/*
 * Shows an ad for the default placement when one is ready; otherwise it logs and returns.
 * Every5game calls it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class ShowMeAds : MonoBehaviour {
	public static void ShowMe () {
		if(!Advertisement.IsReady())
		{
			Debug.Log("Ads not ready for default placement");
			return;
		}
		Advertisement.Show();


	}

}
