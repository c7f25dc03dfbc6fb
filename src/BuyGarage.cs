/*
 * Spends 100 saved coins to open the garage. On success it enables the camera's DropChance roll
 * and plays the garage animation and sounds; otherwise it shakes the coin display.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class BuyGarage : MonoBehaviour {

	public int invoidMoney;

	public GameObject Cam, GarageOpen, WinSound, UnlockOne;
	public Text Coinzy;

	public void Garage () {
		AddToCoins.GetCoinAmount ();
		invoidMoney = AddToCoins.CoinsAmount;
		// At least 100 coins are needed. For example, 250 becomes 150 and is saved before
		// DropChance is enabled, so that roll starts from the reduced balance.
		if (AddToCoins.CoinsAmount > 0 && AddToCoins.CoinsAmount >= 100) {
			invoidMoney = invoidMoney - 100;
			PlayerPrefs.SetInt ("Coins", invoidMoney);
			Cam.GetComponent<DropChance> ().enabled = true;
			GetComponent<GarageActions> ().GarageAnimationStart ();
			GarageOpen.GetComponent<AudioSource> ().Play ();
			WinSound.SetActive (true);
		}
		else {
			Coinzy.GetComponent<Animation> ().Play ("Shake");
		}
	}
	public void gotoGarage () {
		SceneManager.LoadScene ("Garage");
	}
}
