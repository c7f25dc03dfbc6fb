using UnityEngine;
using UnityEngine.UI;


public class AddCoin : MonoBehaviour
{

    public int Money;
    public GameObject Spawner1;
    public Text text;
    private GameObject CoinSound;
    // Start is called before the first frame update
    void Start()
    {
        
        CoinSound = GameObject.Find("CoinSound");
        Spawner1 = GameObject.Find("Spawner");
        AddToCoins.GetCoinAmount();
        Money = AddToCoins.CoinsAmount;
        
        // Shows the saved coin count as soon as a coin exists.
        Spawner1.GetComponent<ScoreScript>().Moneytext.text = Money.ToString();
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Destroy is deferred to the end of the frame, so the code below still runs.
            Destroy(gameObject);
            CoinSound.GetComponent<AudioSource>().Play();
           
            AddToCoins.GetCoinAmount();
            // Adds 5 to 9 to the balance just read and saves it as "Coins". 40 becomes 45 to 49.
            Money = AddToCoins.CoinsAmount + Random.Range(5, 10);
            PlayerPrefs.SetInt("Coins", Money);
            Spawner1.GetComponent<ScoreScript>().Moneytext.text = Money.ToString();
           
        }

       
    }

   

}
