/*
 * Flashes this object red when the player clicks any object tagged "destroyer", swapping the
 * material on the first renderer found on itself or its children.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
    public Material normal;
    public Material red;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag == "destroyer")
                {
                    // Red lasts from 0.1 s to 0.3 s after the click; a new click during that
                    // window queues another pair of calls.
                    Invoke("SetRed", 0.1f);
                    Invoke("SetNorm", 0.3f);
                }
            }
        }
    }

    void SetRed()
    {
        GetComponentInChildren<Renderer>().material = red;
    }

    void SetNorm()
    {
        GetComponentInChildren<Renderer>().material = normal;
    }

   
}
