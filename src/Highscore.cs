/*
 * Shows the stored "savedscore" value as the high score once at Start, or 0 if none is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using CI.QuickSave;

public class Highscore : MonoBehaviour
{
    private GameObject Score;
    public Text text;
    void Start()
    {
        Score = GameObject.Find("Spawner");
        text.text = "Highscore: " + PlayerPrefs.GetInt("savedscore");
    }

 

    void Update()
    {
        
    }
}
