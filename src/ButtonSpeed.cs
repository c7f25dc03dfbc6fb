/*
 * Holds the road speed that MoveMap reads each frame: holding the button raises it and shortens
 * the obstacle spawn delay, releasing lets it decay, and a stopped map forces it to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonSpeed : MonoBehaviour, IEventSystemHandler
{
    public float speed = 0.3f;
    public GameObject map;
    public bool ispressed;
    public GameObject Creation;
    private GameObject DonutR;
    private GameObject DrivingFaster;

    private float created = 3;


    /// <summary>
    /// pressed and notpressed only flip ispressed, which addspeed reads on the next frame.
    /// </summary>
    public void pressed(BaseEventData eventData){
        ispressed = true;
    }

    public void notpressed(BaseEventData eventData)
    {
        ispressed = false;

    }

    void Start()
    {
        DrivingFaster = GameObject.Find("DrivingFaster");
        DonutR = GameObject.Find("DonutAnimation");
        Creation = GameObject.Find("Spawner");
        ispressed = false;
       
    }


    void Update()
    {
        addspeed();
        // Runs after addspeed so a stop always wins for this frame.
        if(map.GetComponent<MoveMap>().dontGo == 0)
        {
            speed = 0;
        }
    }

    void addspeed(){
      
        if(map.GetComponent<MoveMap>().dontGo != 0){
            if (ispressed)
            {
                  

                // While held, the donut's x is pulled back by 15 units per second and obstacles
                // come every second.
                DonutR.GetComponent<DonutRoll>().xpos -= 15f * Time.deltaTime;
              
                created = 1;
                Creation.GetComponent<Obstacles>().cream = created;
               
                // Grows 0.5 per second while at or below 1.5, so it can end slightly above 1.5;
                // from 1.0, one second of holding reaches about 1.5.
                if (speed <= 1.5f){
                    
                    speed += 0.5f * Time.deltaTime;
                    created = speed;
                 
                }
                  
            }
            else if (!ispressed)
            {
               
              

                // Released: obstacles come every 3 s and speed eases down by 0.2 per second while
                // at or above 0.5.
                created = 3;
                Creation.GetComponent<Obstacles>().cream = created;
                
                if (speed >= 0.5f)
                {
                    speed -= 0.2f * Time.deltaTime;
                }
                


            }
        }

    }


}
