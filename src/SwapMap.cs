/*
 * Saves the selected map as three 0/1 flags, one set per press, and sets BackSceneMap.sceneName to
 * the matching scene at the same time. The static Get methods copy the flags into static fields
 * that MapCheck reads, while BackSceneMap reads the flags straight from PlayerPrefs when loading a
 * level.
 */
using UnityEngine;

public class SwapMap : MonoBehaviour {



	public void PressedDesert() {
		PlayerPrefs.SetInt ("DESERT0", 1);
		PlayerPrefs.SetInt ("FOREST0", 0);
		PlayerPrefs.SetInt ("VILLAGE0", 0);
		BackSceneMap.sceneName = "MainGame";
	}
	public void PressedForest() {
		PlayerPrefs.SetInt ("DESERT0", 0);
		PlayerPrefs.SetInt ("FOREST0", 1);
		PlayerPrefs.SetInt ("VILLAGE0", 0);
		BackSceneMap.sceneName = "MainForest";
	}
	public void PressedVillage() {
		PlayerPrefs.SetInt ("DESERT0", 0);
		PlayerPrefs.SetInt ("FOREST0", 0);
		PlayerPrefs.SetInt ("VILLAGE0", 1);
		BackSceneMap.sceneName = "MainVillage";
	}

	public static int DESERT0;
	public static void GetDesert()
	{
		DESERT0 = PlayerPrefs.GetInt("DESERT0");
	}

	public static int FOREST0;
	public static void GetForest()
	{
		FOREST0 = PlayerPrefs.GetInt("FOREST0");
	}

	public static int VILLAGE0;
	public static void GetVillage()
	{
		VILLAGE0 = PlayerPrefs.GetInt("VILLAGE0");
	}

}
