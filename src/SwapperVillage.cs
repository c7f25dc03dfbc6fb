/*
 * Builds the road like Swapper, but places each new copy of swapped exactly at the last copy's
 * EndP x with no gap, or at x 0 before any copy. Copies get a TimerMap if they lack one and are
 * renamed "BasicMap(Clone)". Update copies a stopped BasicMap's dontGo of 0 onto the clone found
 * at Start; a clone created later is not that reference.
 */
using UnityEngine;

public class SwapperVillage : MonoBehaviour
{
    public GameObject swapped;
    GameObject Instantiated;
    float distance;
    GameObject mapa;
    GameObject mapa2;
    GameObject Temp;
    GameObject EndP;
    float Test;
    public float RoadLength = 50f;
    public float Dont = 1;


    void Start()
    {
        // Found only once, so mapa2 stays null if no clone exists when Start runs.
        mapa2 = GameObject.Find("BasicMap(Clone)");
        mapa = GameObject.Find("BasicMap");
        Temp = GameObject.Find("SpeedTemp");

        this.gameObject.SetActive(true);
    }

    void Update()
    {
        if (mapa.GetComponent<MoveMap>().dontGo == 0 && mapa2 != null)
        {
            mapa2.GetComponent<MoveMap>().dontGo = 0;
        }

        if (Instantiated != null)
        {
            distance = EndP.transform.position.x;
        }

    }

   

    private void OnTriggerEnter(Collider other)
    {


        if (mapa.GetComponent<MoveMap>().speed != 0)
        {
            if (other.tag == "Player")
            {
                Instantiated = Instantiate(swapped, new Vector3(distance, 0, 0), Quaternion.identity);
            }

            if (Instantiated != null)
            {
                EndP = Instantiated.transform.Find("EndP").gameObject;

            }

            if (Instantiated != null)
            {
                if (Instantiated.GetComponent<TimerMap>() == null)
                {
                    Instantiated.AddComponent<TimerMap>();
                }
                Instantiated.name = "BasicMap(Clone)";
            }

        }


    }



}
