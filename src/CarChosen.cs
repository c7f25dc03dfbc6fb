/*
 * On every enable, reads the saved car choice flags and shows one car model with its matching
 * image.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class CarChosen : MonoBehaviour {
	public int ChosenRed, ChosenGreen, ChosenBlue;
	public GameObject REDCAR, GREENCAR, BLUECAR, RedImage, GreenImage, BlueImage;
	// Use this for initialization
	void OnEnable () {
		// The static Get calls must run before the copies, because SwapCar's static fields are
		// filled only by them.
		SwapCar.GetBlue ();
		SwapCar.GetRed ();
		SwapCar.GetGreen ();
		ChosenRed = SwapCar.RED;
		ChosenBlue = SwapCar.BLUE;
		ChosenGreen = SwapCar.GREEN;

		// RED is checked first, then GREEN, then BLUE, so if several flags are 1 the earliest
		// wins. When none is 1, for example before any choice has been saved, the red car is
		// shown.
		if (ChosenRed == 1) {
			REDCAR.SetActive (true);
			GREENCAR.SetActive (false);
			BLUECAR.SetActive (false);
			GreenImage.SetActive (false);
			BlueImage.SetActive (false);
			RedImage.SetActive (true);
		} else if (ChosenGreen == 1) {
			REDCAR.SetActive (false);
			GREENCAR.SetActive (true);
			BLUECAR.SetActive (false);
			GreenImage.SetActive (true);
			BlueImage.SetActive (false);
			RedImage.SetActive (false);
		} else if (ChosenBlue == 1) {
			REDCAR.SetActive (false);
			GREENCAR.SetActive (false);
			BLUECAR.SetActive (true);
			GreenImage.SetActive (false);
			BlueImage.SetActive (true);
			RedImage.SetActive (false);
		} else {
			REDCAR.SetActive (true);
			GREENCAR.SetActive (false);
			BLUECAR.SetActive (false);
			GreenImage.SetActive (false);
			BlueImage.SetActive (false);
			RedImage.SetActive (true);
		}
	}

	void Start () {
		
	}
}
