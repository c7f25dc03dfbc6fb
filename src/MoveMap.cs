/*
 * Scrolls the road toward negative x by the ButtonSpeed value as a per-frame step not scaled by
 * time, until dontGo becomes 0, after which it keeps the text object active.
 */
using UnityEngine;

public class MoveMap : MonoBehaviour
{
    public float speed = 0.1f;
    public float dontGo = 1f;
    GameObject mapa;
    private GameObject Spawner;
    public GameObject text;
    public GameObject speedButt;

    void Start()
    {
        Spawner = GameObject.Find("Spawner");

        if (dontGo != 0)
        {
          mapa =  GameObject.Find("BasicMap");
        }

        
    }

    // Update is called once per frame
    void Update()
    {
        if (dontGo != 0)
        {
            // Copied here so obstacles and enemies read the same value from this component.
            speed = speedButt.GetComponent<ButtonSpeed>().speed;

            transform.Translate(-speed, 0, 0);


        }

        if (dontGo == 0)
        {
            text.SetActive(true);
            dontGo = 0;

        }


    }

   


}
