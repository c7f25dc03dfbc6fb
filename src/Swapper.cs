/*
 * Builds the road ahead as the player passes through this trigger. Each pass places a copy of
 * swapped 80 units beyond the last copy's EndP child, or at x 80 before any copy exists. Copies
 * are renamed "BasicMap(Clone)" so that Find calls by that name locate one. Update also passes a
 * stop of the BasicMap road on to the clone found at Start.
 */
using UnityEngine;

public class Swapper : MonoBehaviour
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
        mapa2 = GameObject.Find("BasicMap(Clone)");
        mapa = GameObject.Find("BasicMap");
        Temp = GameObject.Find("SpeedTemp");

        this.gameObject.SetActive(true);
    }

    void Update()
    {
        if (mapa.GetComponent<MoveMap>().dontGo == 0 && mapa2 != null){
            mapa2.GetComponent<MoveMap>().dontGo = 0;
        }

        if(Instantiated != null)
        {
                // Tracks the newest copy's EndP x every frame, since the road keeps moving.
                distance = EndP.transform.position.x;
        }
        
    }

    private void OnTriggerEnter(Collider other)
    {


        // No copies are made once the map speed is 0.
        if (mapa.GetComponent<MoveMap>().speed != 0)
        {
            if (other.tag == "Player")
            {
                Instantiated = Instantiate(swapped, new Vector3(distance + 80, 0, 0), Quaternion.identity);
            }

            // This runs for any collider, so a non-player trigger repeats the EndP lookup and
            // renaming on the last copy.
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
