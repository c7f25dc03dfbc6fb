/*
 * Scene loading for buttons: one method loads any scene by name, the other returns to "MainGame".
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public void LevelMngr (string name) {
		Application.LoadLevel (name);
	}
	public void QuitReq () {
		SceneManager.LoadScene ("MainGame");
	}
}
