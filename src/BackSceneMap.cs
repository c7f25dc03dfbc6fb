/*
 * Loads the gameplay scene for the selected map and counts one more game on the persistent
 * "GameCounter" object first. SwapMap also writes the static sceneName when a map is pressed.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class BackSceneMap : MonoBehaviour {
	GameObject CounterofGame;
	public static string sceneName; 
	// Use this for initialization
	void Start () {
		CounterofGame = GameObject.Find ("GameCounter");
		sceneName = "MainGame";
	}

	public void LoadLevel () {
		CounterofGame.GetComponent<Every5game> ().Addone ();

		// The checks run in order, so if more than one flag is 1 the last match wins. If none is
		// set, sceneName keeps its value from Start or from SwapMap.
		if (PlayerPrefs.GetInt ("FOREST0") == 1) {
			sceneName = "MainForest";
		} 
		if (PlayerPrefs.GetInt ("DESERT0") == 1) {
			sceneName = "MainGame";
		} 
		if (PlayerPrefs.GetInt ("VILLAGE0") == 1) {
			sceneName = "MainVillage";
		}
		SceneManager.LoadScene (sceneName);
	}
}
