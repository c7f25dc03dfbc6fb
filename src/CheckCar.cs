using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class CheckCar : MonoBehaviour {

	public int GreenCar, BlueCar;
	public GameObject Blue, Green;
	// Use this for initialization
	void Awake () {
		// Read in Awake so the values are loaded before Start uses them.
		GreenCar = PlayerPrefs.GetInt ("GreenCar");
		BlueCar = PlayerPrefs.GetInt ("BlueCar");
	}

	void Start () {
		// Only exactly 1 shows a car; other stored values leave it hidden.
		if (GreenCar == 1) {
			Green.SetActive (true);
		}
		if (BlueCar == 1) {
			Blue.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
