/*
 * Shows the forest and village map entries when their unlock keys, set by DropChance's map reward,
 * are at least 1. The keys are read in Awake so the values are ready before Start.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class MapChosen : MonoBehaviour {

	public int ForestMap, VillageMap;

	public GameObject OpenForest, OpenVillage;
	// Use this for initialization
	void Awake () {
		ForestMap = PlayerPrefs.GetInt ("Forest");
		VillageMap = PlayerPrefs.GetInt ("Village");
	}

	void Start () {
		if (ForestMap >= 1) {
			OpenForest.SetActive (true);
		}
		if (VillageMap >= 1) {
			OpenVillage.SetActive (true);
		}
	}

}
