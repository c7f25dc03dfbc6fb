/*
 * Moves an obstacle toward negative x at the BasicMap road's speed while that road moves, freezing
 * it once the road stops.
 */
using UnityEngine;

public class MoveObst : MonoBehaviour
{
    public float speed = 0.5f;
    public float DontGo = 1f;
    private GameObject mapa;


    private void Awake()
    {
        mapa = GameObject.Find("BasicMap");
    }
    // Update is called once per frame
    void Update()
    {
        DontGo = mapa.GetComponent<MoveMap>().dontGo;

        if (DontGo != 0) 
        {
            // The first frame uses the default 0.5; setspeed then copies the map's speed for later
            // frames.
            transform.Translate(-speed, 0, 0, Space.Self);
           
            setspeed();
        }


    }

    
    void setspeed()
        {


        if (DontGo != 0)
        {
            speed = mapa.GetComponent<MoveMap>().speed;
        }
        
    }

}
