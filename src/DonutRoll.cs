/*
 * Moves a donut along x toward the car once the menu's checker goes false, placing it at height 3
 * with z at two thirds of the car's z.
 */
using UnityEngine;

public class DonutRoll : MonoBehaviour
{

    public GameObject FromMenu;
    public bool checker2;
    public float xpos;
    private GameObject Car;
    private bool CarCheck;
    void Start()
    {
        FromMenu = GameObject.Find("Main Camera");
        checker2 = FromMenu.GetComponent<MenuClick>().checker;
        Car = GameObject.Find("RedCarsV2");
        xpos = -69.8f;
    }

    // Update is called once per frame
    void Update()
    {
        CarCheck = GetComponent<Addforce>().CarCheck;

        checker2 = FromMenu.GetComponent<MenuClick>().checker;

        if (checker2 == false && CarCheck == false)
        {

            // Before a crash it advances only while behind the car's x; after CarCheck turns true
            // it keeps advancing regardless.
            if (xpos < Car.transform.position.x)
            {
             
                SetToPlayer();

            }


        }

        if (checker2 == false && CarCheck == true)
        {
            SetToPlayer();
        }

    }

    public void SetToPlayer()
    {
        xpos += 6 * Time.deltaTime;
        // A car z of 6 puts the donut at z 4.
        transform.position = new Vector3(xpos, 3, Car.transform.position.z / 1.5f);
    }
}
