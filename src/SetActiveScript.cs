using UnityEngine.UI;
using UnityEngine;

public class SetActiveScript : MonoBehaviour {

	public GameObject Activated;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Shows or hides the one GameObject assigned in Activated.
	/// </summary>
	public void PressedButton() {
		Activated.SetActive (true);
	}

	public void ClosedButton() {
		Activated.SetActive (false);
	}
}
