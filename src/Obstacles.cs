/*
 * Spawns obstacles, coins, rockets, puddles and one enemy once MenuClick.ForObst on StopObst
 * becomes nonzero. Obstacles come one at a time: check blocks a new Spawn until the previous wait
 * of cream seconds ends, and ButtonSpeed sets cream. Coins, rockets and puddles run on
 * InvokeRepeating schedules started on the first spawning frame. LetSpawn, cleared by Addforce on
 * a crash, stops only new obstacle waits, not those schedules. Rockets and puddles appear only at
 * a score of 10 or more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Obstacles : MonoBehaviour
{
    public GameObject obstaclez;
    private Vector3 zpos;
    public GameObject obstacle;
    public GameObject[] prefeb;
    public GameObject enemy;
    private GameObject enemyz;
    public float cream;
    public GameObject StopObst;
    private float Stop;
    private bool check = false;
    public GameObject coin;
    public GameObject TheRocketOne;
    public bool LetSpawn = true;
    public GameObject exclam;
    private bool rocketstarted;
    private bool puddlestarted;
    public GameObject Puddlez;
    private bool coinstarted;
    private bool enemystarted;

    void Start()
    {
        Puddlez = GameObject.Find("Smudge");
    }

    IEnumerator Spawn()
    {
        check = true;
        
        // The delay is taken when the wait starts, so a change to cream affects the next obstacle,
        // not the current one.
        yield return new WaitForSeconds(cream);
        CreateObstacle();
        check = false;

    }

    IEnumerator SpawnCoin()
    {
        // Integer Random.Range(1, 2) always gives 1, so this wait is one second; the same holds
        // for the rocket warning and the puddle wait.
        yield return new WaitForSeconds(Random.Range(1, 2));
        CreateCoin();

    }

    IEnumerator Rocket()
    {
        Vector3 rocketzpos = new Vector3(16, 1, Random.Range(-8f, 7.6f));

        if (GetComponent<ScoreScript>().score >= 10)


        {
            // The warning marker sits at the rocket's future z and shows for that second before
            // the rocket appears at x 16.
            exclam.transform.position = new Vector3(-5.04f, 1.82f, rocketzpos.z);
            exclam.SetActive(true);
            yield return new WaitForSeconds(Random.Range(1, 2));
            exclam.SetActive(false);
            Instantiate(TheRocketOne, rocketzpos, Quaternion.identity);
        }

    }
    IEnumerator MakePud()
    {
       
        Vector3 puddlezpos = new Vector3(16, 0.1f, Random.Range(-5.9f, 4.1f));
        if (GetComponent<ScoreScript>().score >= 10)
        {
       
            yield return new WaitForSeconds(Random.Range(1, 2));
            Instantiate(Puddlez, puddlezpos, Quaternion.Euler(new Vector3(-90, 0, 0)));
        }

    }
    void SpawnRocketInvoker()
    {
        rocketstarted = true;
       
        // The repeat interval is drawn once, 5 to 9 seconds, and kept for the rest of the run;
        // puddles use 8 to 19 and coins 2 to 5.
        InvokeRepeating("CoroutineRocker", 1, Random.Range(5, 10));
    }
    void CoroutineRocker()
    {
        StartCoroutine("Rocket");
    }

    void SpawnPuddle()
    {
        puddlestarted = true;
        InvokeRepeating("CoroutinePuddle", 1, Random.Range(8,20));
    }

    void SpawnCoinVoid()
    {
        coinstarted = true;
        InvokeRepeating("SpawnCoinCoroutine", 1, Random.Range(2, 6));
    }

    void SpawnCoinCoroutine()
    {
        StartCoroutine("SpawnCoin");
    }

    void CoroutinePuddle()
    {
        StartCoroutine("MakePud");
    }

    void Update()
    {
        if (Stop != 0 && LetSpawn && check == false)
        {
            
            StartCoroutine("Spawn");

            // Each starter sets its own flag, so each loop body runs exactly once, on the first
            // spawning frame.
            while (!coinstarted)
            {
                SpawnCoinVoid();
            }
            while (!rocketstarted)
            {
                SpawnRocketInvoker();
            }
            while (!puddlestarted)
            {
                SpawnPuddle();
            }
            while (!enemystarted)
            {
                SpawnEnemy();
            }
            
        }

      
       

        // Stop and zpos are refreshed after the spawn check, so the first frame sees Stop as 0,
        // and CreateObstacle uses the zpos from the latest Update.
        Stop = StopObst.GetComponent<MenuClick>().ForObst;
        // Integer x is 15 to 18; float z is about -7.1 to 7.6.
        zpos.x = Random.Range(15, 19);
        zpos.z = Random.Range(-7.1f, 7.6f);
        zpos.y = 1;

    }

    void CreateObstacle()
    {
        if (Stop != 0)
        {
            // Picks one of the first three prefabs, so prefeb needs at least three entries.
            int select = Random.Range(0, 3);
            obstaclez = Instantiate(prefeb[select], zpos, Quaternion.Euler(0f, Random.Range(0, 360), 0f));

            // Clone names decide the rotation: a fence is tipped -90 on x with a random yaw, a
            // barrier is tipped -90 with no yaw, and a log keeps a random yaw only.
            if (obstaclez.name == "Fence(Clone)")
            {
                obstaclez.transform.rotation = Quaternion.Euler(-90f, Random.Range(0, 360), 0f);
            }
            if (obstaclez.name == "Barrier(Clone)")
            {
                obstaclez.transform.rotation = Quaternion.Euler(-90f, 0, 0f);
            }

            if (obstaclez.name == "Log(Clone)")
            {
                obstaclez.transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
            }
            obstaclez.tag = "obst";
            // Unity requires a convex MeshCollider on a non-kinematic Rigidbody; MoveObst and
            // Addforce then move the obstacle and handle its crashes.
            obstaclez.AddComponent<MeshCollider>();
            obstaclez.AddComponent<Rigidbody>();
            obstaclez.GetComponent<MeshCollider>().convex = true;
            obstaclez.AddComponent<MoveObst>();
            obstaclez.AddComponent<TimerMap>();
            obstaclez.AddComponent<Addforce>();
        }

    }

    void CreateCoin()
    {
        Instantiate(coin, new Vector3(Random.Range(15, 16), 1, Random.Range(-7.1f, 7.6f)), Quaternion.Euler(0, 0, 90));
    }

    void SpawnEnemy()
    {
        enemystarted = true;
        // The single enemy is named "Heisenberg".
        enemyz = Instantiate(enemy);
        enemyz.name = "Heisenberg";
    }




}
