/*
 * Shows the saved coin total in a text field at start, and again whenever UpdateAmount is called,
 * as DropChance does after paying coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCoin : MonoBehaviour {

	private int Coins;
	public Text Ihave;

	// Use this for initialization
	void Start () {
		AddToCoins.GetCoinAmount ();
		Coins = AddToCoins.CoinsAmount;
		Ihave.text = Coins.ToString ();
	}

	public void UpdateAmount () {
		AddToCoins.GetCoinAmount ();
		Coins = AddToCoins.CoinsAmount;
		Ihave.text = Coins.ToString ();
	}
}
