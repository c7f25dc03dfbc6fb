using UnityEngine;

public class OutOfBorder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Destroys anything entering this trigger except the object named "BasicMap".
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name != "BasicMap") {
			Destroy(other.gameObject);
		}
	}
}
