/*
 * Rolls one reward when the script starts and saves it to PlayerPrefs: coins, a car unlock or a
 * map unlock. Once every car or map is unlocked, that branch pays a coin bonus instead. After each
 * coin change it refreshes the ShowCoin display on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropChance : MonoBehaviour {

	public float ChanceofDrop;
	public int invoidMoney;

	public GameObject text;
	public GameObject SmallCoin, BigCoing, AvgCoin, Map, Car;

	// Use this for initialization
	void Start () {
		// Random.Range with int arguments returns 0 to 99. That gives 0–5 map (6 values), 95–99
		// car (5), 6–30 sixty coins (25), 31–40 150 coins (10), 41–80 ten coins (40) and 81–94
		// nothing (14). The map test comes first, so the <= 30 band covers only 6–30.
		ChanceofDrop = Random.Range (0, 100);
		if (ChanceofDrop <= 5) {
			MapLoot ();
		} else if (ChanceofDrop >= 95) {
			RareLoot ();
		} else if (ChanceofDrop <= 30) {
				CommonLoot ();
		} else if (ChanceofDrop <= 40) {
				LameLoot ();
		} else if (ChanceofDrop <= 80) {
				MoreCommonLoot ();
		} else {
				NoLoot ();
		}
	}
	void Update() {
		// Pressing S deletes both car unlock keys, so the next car roll unlocks green again.
		if (Input.GetKeyDown("s"))
		{
			PlayerPrefs.DeleteKey ("GreenCar");
			PlayerPrefs.DeleteKey ("BlueCar");
		}
	}
	//Chances of items dropping by numbers.
	void CommonLoot () {
		text.GetComponent<Text> ().text = "60 coins";
		AvgCoin.SetActive (true);

		// Re-reads the saved total before adding, so the new value builds on PlayerPrefs; for
		// example, 40 saved becomes 100.
		AddToCoins.GetCoinAmount ();
		invoidMoney = AddToCoins.CoinsAmount;
		invoidMoney += 60;
		PlayerPrefs.SetInt ("Coins", invoidMoney);
		gameObject.GetComponent<ShowCoin>().UpdateAmount();
	}
	void LameLoot () {
		text.GetComponent<Text> ().text = "150 coins";
		BigCoing.SetActive (true);

		AddToCoins.GetCoinAmount ();
		invoidMoney = AddToCoins.CoinsAmount;
		invoidMoney += 150;
		PlayerPrefs.SetInt ("Coins", invoidMoney);
		gameObject.GetComponent<ShowCoin>().UpdateAmount();
	}
	void NoLoot () {
		text.GetComponent<Text> ().text = "No luck!";
	}
	void MoreCommonLoot () {
		text.GetComponent<Text> ().text = "10 coins";
		SmallCoin.SetActive (true);
		AddToCoins.GetCoinAmount ();
		invoidMoney = AddToCoins.CoinsAmount;
		invoidMoney += 10;
		PlayerPrefs.SetInt ("Coins", invoidMoney);
		gameObject.GetComponent<ShowCoin>().UpdateAmount();
	}
	void RareLoot () {
		text.GetComponent<Text> ().text = "NEW CAR!!!";
		Car.SetActive (true);


		AddToCoins.GetGreenCar ();
		AddToCoins.GetBlueCar ();
		Debug.Log ("GreenCar = " + PlayerPrefs.GetInt ("GreenCar"));
		Debug.Log ("BlueCar = " + PlayerPrefs.GetInt ("BlueCar"));

		// Unlocks green first, then blue, and <= 0 also treats a missing key as locked. With both
		// already 1, the roll pays 500 coins and replaces the "NEW CAR!!!" text.
		if (AddToCoins.GreenCar <= 0) {
		Debug.Log ("Added to greencar");
		PlayerPrefs.SetInt ("GreenCar", 1);
		} else if (AddToCoins.BlueCar <= 0) {
			Debug.Log ("Added to BlueCar");
			PlayerPrefs.SetInt ("BlueCar", 1);
		} else {
			Debug.Log ("add 500 coins");
			AddToCoins.GetCoinAmount ();
			invoidMoney = AddToCoins.CoinsAmount;
			invoidMoney += 500;
			PlayerPrefs.SetInt ("Coins", invoidMoney);
			gameObject.GetComponent<ShowCoin>().UpdateAmount();
			text.GetComponent<Text> ().text = "500 COINS!!!";
		}
	}
	void MapLoot () {
		text.GetComponent<Text> ().text = "NEW MAP!!!";
		Map.SetActive (true);


		AddToCoins.GetForest();
		AddToCoins.GetVillage ();

		// Maps use the same order: forest, then village, then 1000 coins. These are the unlock
		// keys read by MapChosen, not SwapMap's selection keys.
		if (AddToCoins.Forest == 0) {
			Debug.Log ("Added to Forest");
			PlayerPrefs.SetInt ("Forest", 1);
		} else if (AddToCoins.Village == 0) {
			Debug.Log ("Added to Village");
			PlayerPrefs.SetInt ("Village", 1);
		} else {
			Debug.Log ("add 1000 coins");
			AddToCoins.GetCoinAmount ();
			invoidMoney = AddToCoins.CoinsAmount;
			invoidMoney += 1000;
			PlayerPrefs.SetInt ("Coins", invoidMoney);
			gameObject.GetComponent<ShowCoin>().UpdateAmount();
			text.GetComponent<Text> ().text = "1000 COINS";
		}
	}
}
