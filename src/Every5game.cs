/*
 * A game counter that survives scene loads. BackSceneMap adds one per level load, and Update shows
 * an ad and resets the count once it reaches 7.
 */
using UnityEngine;

public class Every5game : MonoBehaviour {
	public int GameCount;
	public void Awake()
	{
		DontDestroyOnLoad(this);
		// A copy brought in by a later scene destroys itself, so only one count is kept.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}

	public void Addone () {
		GameCount += 1;
	}
	void Update () {
	if (GameCount >= 7) {
			ShowMeAds.ShowMe ();
			GameCount = 0;
		}
	}

}
