/*
 * Caches saved PlayerPrefs integers in static fields so other scripts can share them. Nothing
 * loads a field on its own: each Get method must run first to refresh its field, and a missing key
 * reads as 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class AddToCoins : MonoBehaviour
{
	public static int CoinsAmount;
	public static void GetCoinAmount()
	{
		CoinsAmount = PlayerPrefs.GetInt("Coins");
	}
	public static int GreenCar;
	public static void GetGreenCar()
	{
		GreenCar = PlayerPrefs.GetInt("GreenCar");
	}
	public static int BlueCar;
	public static void GetBlueCar()
	{
		BlueCar = PlayerPrefs.GetInt("BlueCar");
	}
		public static int Forest;
		public static void GetForest()
		{
		Forest = PlayerPrefs.GetInt("Forest");
		}
		public static int Village;
		public static void GetVillage()
		{
		Village = PlayerPrefs.GetInt("Village");
		}}
