/*
 * On each enable, refreshes SwapMap's static selection flags from PlayerPrefs and copies them into
 * public fields. The Get calls must come before the copies.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class MapCheck : MonoBehaviour {

	public int ChosenDesert, ChosenForest, ChosenVillage;

	// Use this for initialization
	void OnEnable () {
		SwapMap.GetForest ();
		SwapMap.GetDesert ();
		SwapMap.GetVillage ();
		ChosenDesert = SwapMap.DESERT0;
		ChosenForest = SwapMap.FOREST0;
		ChosenVillage = SwapMap.VILLAGE0;
	}
}
