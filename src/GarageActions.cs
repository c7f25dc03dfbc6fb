/*
 * Plays the garage closing animation and swaps the locked visuals: the price tag and lock are
 * hidden, and the flashy text and flash are shown.
 */
using UnityEngine;

public class GarageActions : MonoBehaviour {

	public GameObject Garage, FlashyText, PriceTag, Lock, Flash;
	public void GarageAnimationStart () {
		Garage.GetComponent<Animation> ().Play ("Garageclose2d");
		FlashyText.SetActive (true);
		PriceTag.SetActive (false);
		Lock.SetActive (false);
		Flash.SetActive (true);
	}
}
