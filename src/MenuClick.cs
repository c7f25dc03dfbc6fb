/*
 * Runs the game-start sequence from the menu: it plays the camera, car and donut animations, hides
 * menu buttons, and starts two delayed coroutines. It looks up scene objects by name, so those
 * names must exist when OnEnable and Start run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuClick : MonoBehaviour {
    
	private Animation anim;
	private GameObject Car, Donut;
	public GameObject[] HidButton;
    public GameObject UI;
	public float ForObst;
	private GameObject Speedo;
	private float xpos;
	private GameObject score;
	public GameObject drifting;
	public GameObject RollSound, CarDriving;

	public bool checker = true;
    void OnEnable()
    {
        // The car is looked up in OnEnable so it is set before Start and before any button press.
        Car = GameObject.Find("RedCarsV2");
        
    }


	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation> ();
		Donut = GameObject.Find ("DonutAnimation");
		Speedo = GameObject.Find ("SpeedTemp");
		checker = true;
		score = GameObject.Find ("Spawner");

	}
	
	public void StartCameraMove () {
		anim.Play ("OnStartPress");
		Car.GetComponent<Animation> ().Play ("CarMenuStart");
		Donut.GetComponent<Animation> ().Play ("DonutCrash");
		Donut.GetComponent<AudioSource> ().Play ();
		StartCoroutine ("Donutee");
		// Only the first two entries are hidden, so HidButton needs at least two elements.
		HidButton [0].SetActive (false);
		HidButton [1].SetActive (false);
		StartCoroutine ("Starting");


		Car.GetComponent<AudioSource>().enabled = false;
	}


    IEnumerator Starting()
    {
		drifting.GetComponent<AudioSource> ().Play ();
	       
        // After 3.5 s it shows the in-game UI and starts driving, half a second after Donutee
        // continues at 3 s.
        yield return new WaitForSeconds(3.5f);
        UI.SetActive(true);
        Car.GetComponent<Animation>().Play("Scene");
		CarDriving.SetActive (true);

		// Gives the speed object its driving speed and sets ForObst to 1 once play begins.
		Speedo.GetComponent<ButtonSpeed> ().speed = 0.4f;
		ForObst = 1;

    }

	IEnumerator Donutee()
	{
		yield return new WaitForSeconds(3);
		RollSound.GetComponent<AudioSource> ().Play ();
		Donut.GetComponent<Animation> ().Play ("DonutRoll");
		Donut.GetComponent<Rigidbody> ().isKinematic = false;
		// Clears checker both here and on the Spawner's ScoreScript at the 3 s mark.
		checker = false;
		score.GetComponent<ScoreScript> ().checker = false;
	}

}
