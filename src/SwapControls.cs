/*
 * Applies saved control settings at start: "sens" becomes the car controller's speed, and
 * "ControlPos" selects the left or right layout. Lefty and Righty move the joystick and pedal and
 * save the choice.
 */
using UnityEngine;

public class SwapControls : MonoBehaviour {

	public GameObject Joystick, Pedal;
	private GameObject RedC;
	public float speedo;
	public int Position = 2;

	void Start () {
		RedC = GameObject.Find ("RedCarsV2");
		PlayerPrefsCheck ();
		}
	
public void PlayerPrefsCheck() {
		// A missing key reads as 0, which matches neither 1 nor 2, so the controls keep their
		// scene positions. The field's default of 2 is overwritten here.
		Position = PlayerPrefs.GetInt ("ControlPos");
		speedo = PlayerPrefs.GetFloat ("sens");
		RedC.GetComponent<MainController> ().speed = speedo;
		if (Position == 1) {
			Lefty ();
		}
		if (Position == 2) {
			Righty ();
		}
	}



	public void Lefty () {
		Joystick.transform.position = new Vector2 (1, 204);
		Pedal.transform.position = new Vector2 (315, -123);
		PlayerPrefs.SetInt ("ControlPos", 1);
	}

	public void Righty () {
		Joystick.transform.position = new Vector2 (610, 226);
		Pedal.transform.position = new Vector2 (-297, -123);
		PlayerPrefs.SetInt ("ControlPos", 2);
	}
}
