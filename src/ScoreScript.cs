/*
 * Counts the score once per second after checker is set false from outside, saving a new best to
 * "savedscore" and writing the score and best to the UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    public int score;
    public Text scoret;
    public int savedscore;
    private GameObject mapa;
    public GameObject text;
    public Text Moneytext;
    public int Money;
    public bool checker = true;
    

    void Awake()
    {

        // Loads the coin balance during Awake, ahead of the Start methods of scene objects.
        AddToCoins.GetCoinAmount();

    }

    void Start()
    {
        text.SetActive(false);
        mapa = GameObject.Find("BasicMap");
        
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
        Money = AddToCoins.CoinsAmount;
        
        // Setting checker back to true starts addone only once per false-setting; setting it false
        // again would add a second repeating call.
        if (checker == false)
        {
            Invoker();
            checker = true;

        }
       

    }

    void addone()
    {

        // The score stops rising once the road stops, but the text keeps refreshing.
        if (mapa.GetComponent<MoveMap>().dontGo != 0)
        {
            score++;
        }

        if (score > savedscore)
        {
            if (PlayerPrefs.GetInt("savedscore") < score)
           PlayerPrefs.SetInt("savedscore", score);
        }

        // Shows the best as saved: with score 12 and saved 11, it saves 12 and shows 12.
        savedscore = PlayerPrefs.GetInt("savedscore");

        Money = AddToCoins.CoinsAmount;

        

        scoret.text = "Score : " + score.ToString() + "\nHighscore : "  + savedscore + "\nRank : " +  "Loser";

    }

    void Invoker()
    {
        InvokeRepeating("addone", 0f, 1f);
    }

}
