/*
 * Slides an enemy along negative x at a pace tied to the map speed, at a random z between -7.8 and
 * 3.8, and spins it loose once clicks have used up its three lives.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    private float xpos;
    private float playerpos;
    public GameObject player;
    private GameObject mapa;
    private float zpos;
    private Rigidbody rb;
    private GameObject destroyer;
    public float life = 3;
    
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("RedCarsV2");
        mapa = GameObject.Find("BasicMap");
        playerpos = player.transform.position.x;
        zpos = Random.Range(-7.8f, 3.8f);
        rb = GetComponent<Rigidbody>();
        destroyer = GameObject.Find("Heisenberg");
    }

    // Update is called once per frame
    void Update()
    {
        // xpos starts at 0 and playerpos is the car's x at Start, so movement continues only while
        // the enemy is still at a larger x than that.
        if (xpos > playerpos && life > 0 && life != 0)
        {
            SetToPlayer();
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Any clicked object tagged "destroyer" costs a life, not only this one.
                if (hit.transform.tag == "destroyer")
                {

                    life--;
                    Debug.Log(life);
                }

            }
            
            
        }

        if (life <= 0)
        {
            GoAway();
        }
    }

    void SetToPlayer()
    {
        // With a map speed of 0.3, xpos falls 50 × 0.3 = 15 units per second.
        xpos -= 50f * mapa.GetComponent<MoveMap>().speed * Time.deltaTime;
        transform.position = new Vector3(xpos, 0.1f, zpos);

    }


    void GoAway()
    {
        // Runs every frame once life reaches 0, adding the torque again each frame.
        rb.isKinematic = false;
        rb.AddTorque(new Vector3(0, 10, 50));

    }
}
