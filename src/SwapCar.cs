/*
 * Saves the chosen car as three 0/1 PlayerPrefs flags, setting exactly one to 1 per press. The
 * static Get methods copy the flags into static fields for CarChosen, and those fields stay stale
 * until the Get methods are called.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SwapCar : MonoBehaviour {
	public static int RED, BLUE, GREEN;

	public void PressedRed() {
		PlayerPrefs.SetInt ("RED", 1);
		PlayerPrefs.SetInt ("GREEN", 0);
		PlayerPrefs.SetInt ("BLUE", 0);
	}
	public void PressedGreen() {
		PlayerPrefs.SetInt ("RED", 0);
		PlayerPrefs.SetInt ("GREEN", 1);
		PlayerPrefs.SetInt ("BLUE", 0);
	}
	public void PressedBlue() {
		// The log prints the value from before this press updates it.
		Debug.Log ("Chosen Blue = " + PlayerPrefs.GetInt("BLUE"));
		PlayerPrefs.SetInt ("RED", 0);
		PlayerPrefs.SetInt ("GREEN", 0);
		PlayerPrefs.SetInt ("BLUE", 1);
	}


	public static void GetRed()
	{
		RED = PlayerPrefs.GetInt("RED");
	}
	public static void GetGreen()
	{
		GREEN = PlayerPrefs.GetInt("GREEN");
	}
	public static void GetBlue()
	{
		BLUE = PlayerPrefs.GetInt("BLUE");
	}

}
