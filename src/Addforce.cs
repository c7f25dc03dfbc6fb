/*
 * Reacts to collisions on spawned obstacles, rockets and the destroyer, choosing a branch from the
 * pair of tags involved. A crash with the player freezes the run through shared fields on other
 * scene objects. MoveMap.dontGo set to 0 stops the road, MainController.Donta set to 0 stops
 * steering, ButtonSpeed.speed drops to 0, Obstacles.LetSpawn stops new obstacles, and CarCheck on
 * the DonutAnimation object lets DonutRoll keep advancing. The scene lookups happen in Start, so a
 * collision before Start finds them unset.
 */
using UnityEngine;
using UnityEngine.UI;
using CI.QuickSave;

public class Addforce : MonoBehaviour
{


    public Rigidbody rb;
    private GameObject mapa;
    private GameObject mapa2;
    private GameObject spawn;
    private GameObject player;
    private GameObject speedButt;
    private GameObject Donut;
    private GameObject CrashSound;
    private GameObject RocketExplode;
    /// <summary>
    /// Read by DonutRoll each frame; every crash branch sets it true on the donut's own Addforce.
    /// </summary>
    public bool CarCheck;
    private void OnEnable()
    {
        player = GameObject.Find("RedCarsV2");
    }

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        mapa = GameObject.Find("BasicMap");
        spawn = GameObject.Find("Spawner");
        mapa2 = GameObject.Find("BasicMap(Clone)");
        speedButt = GameObject.Find("SpeedTemp");
        Donut = GameObject.Find("DonutAnimation");
        CrashSound = GameObject.Find("CrashSound");
        RocketExplode = GameObject.Find("RocketExplode");

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision other)
    {



        if (other.gameObject.tag == "Player" && gameObject.tag != "destroyer" && gameObject.tag != "rocket")
        {
            other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            float push = 800;
            spawn.GetComponent<Obstacles>().LetSpawn = false;
            // The contact point minus this object's centre, negated, points from the contact back
            // through this object, so the obstacle is pushed away from the player with a force of
            // length 800.
            Vector3 direct = other.contacts[0].point - transform.position;
            direct = -direct.normalized;
            rb.isKinematic = false;
            rb.AddForce(direct * push);
            mapa.GetComponent<MoveMap>().dontGo = 0;
            player.GetComponent<MainController>().Donta = 0f;

            // The second road segment exists only after a Swapper has created it, hence the null
            // check.
            if (mapa2 != null)
            {
                mapa2.GetComponent<MoveMap>().dontGo = 0;
            }

            speedButt.GetComponent<ButtonSpeed>().speed = 0f;
            Donut.GetComponent<Addforce>().CarCheck = true;
            CrashSound.GetComponent<AudioSource>().Play();

        }

        // Same stop as above, but the push goes to the player and the spawner's ScoreScript is
        // destroyed.
        if(gameObject.tag == "destroyer" && other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().isKinematic = false;

            float push = 800;
            spawn.GetComponent<Obstacles>().LetSpawn = false;
            Vector3 direct = other.contacts[0].point - transform.position;
            direct = -direct.normalized;
            rb.isKinematic = false;
            other.gameObject.GetComponent<Rigidbody>().AddForce(direct * push);
            mapa.GetComponent<MoveMap>().dontGo = 0;
            player.GetComponent<MainController>().Donta = 0f;
            if (mapa2 != null)
            {
                mapa2.GetComponent<MoveMap>().dontGo = 0;
            }
      
            speedButt.GetComponent<ButtonSpeed>().speed = 0f;
            Donut.GetComponent<Addforce>().CarCheck = true;
            Destroy(spawn.GetComponent<ScoreScript>());
            CrashSound.GetComponent<AudioSource>().Play();

        }
        // An obstacle struck by the destroyer is knocked along a fixed direction: -(-50, 20, 0)
        // normalised is about (0.93, -0.37, 0), so a push of 1000 gives roughly (928, -371, 0).
        if (gameObject.tag == "obst" && other.gameObject.tag == "destroyer")
        {
            float push = 1000;
            Vector3 pushdir = new Vector3(-50, 20, 0);

            pushdir = -pushdir.normalized;
            rb.isKinematic = false;
            rb.AddForce(pushdir * push);


        }

        // A rocket removes itself and stops the run without pushing anything.
        if (gameObject.tag == "rocket" && other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            RocketExplode.GetComponent<AudioSource>().Play();
            mapa.GetComponent<MoveMap>().dontGo = 0;
            player.GetComponent<MainController>().Donta = 0f;
            if (mapa2 != null)
            {
                mapa2.GetComponent<MoveMap>().dontGo = 0;
            }
            speedButt.GetComponent<ButtonSpeed>().speed = 0f;
            Donut.GetComponent<Addforce>().CarCheck = true;
           
        }

        
    }


}
