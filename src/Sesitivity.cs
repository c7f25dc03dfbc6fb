/*
 * Saves a sensitivity preset under "sens", which SwapControls applies as the car's speed.
 */
using UnityEngine;

public class Sesitivity : MonoBehaviour {

	public void SetLow () {
		PlayerPrefs.SetFloat ("sens", 0.2f);
	}

	public void SetMed () {
		PlayerPrefs.SetFloat ("sens", 0.7f);
	}
	public void SetHigh () {
		PlayerPrefs.SetFloat ("sens", 1.12f);
	}
}
