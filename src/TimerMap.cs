/*
 * Adds each frame's Time.deltaTime to timeLeft, counting seconds since the component began
 * updating.
 */
using UnityEngine;

public class TimerMap : MonoBehaviour
{
    float timeLeft;
    void Update()
    {
        timeLeft += Time.deltaTime;



        if (timeLeft > 10f)
        {
        }


    }
}
