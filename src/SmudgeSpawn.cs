/*
 * Spawns smudge images at random positions and rotations under a canvas when SmudgeTrigger calls
 * it.
 */
using UnityEngine;

public class SmudgeSpawn : MonoBehaviour {
	public GameObject smudgepref, newCanvas;
 
	public void SpawnSmudge () {
		// The bound is re-rolled on every pass and is 1 or 2. The first pass always spawns, and
		// the second spawns only if its roll is 2, so one or two smudges appear.
		for (int i = 1; i <= Random.Range (1, 3); i++) {
			GameObject pointSmudge = Instantiate (smudgepref, new Vector3 (Random.Range (-260, 280), Random.Range (-140, 140), 1), Quaternion.Euler (1, 1, Random.Range (0, 360)));
			// Passing false keeps the random values as local coordinates within the canvas.
			pointSmudge.transform.SetParent (newCanvas.transform, false);
		}
	}
}
