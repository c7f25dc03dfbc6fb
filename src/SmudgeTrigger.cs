/*
 * When an object tagged "Player" enters this trigger, spawns smudges through the SmudgeSpawn on
 * the same object.
 */
using UnityEngine;

public class SmudgeTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			GetComponent<SmudgeSpawn> ().SpawnSmudge();
		}
	}
}
