/*
 * After a random wait, plays a sound once unless MenuClick.ForObst is nonzero, then moves toward
 * negative z at 20 units per second until z is no longer above -30.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bird : MonoBehaviour
{
    AudioSource audio1;
    public AudioClip clip1;
    bool checker;
    public GameObject StopObst;
    void Start()
    {
        audio1 = gameObject.GetComponent<AudioSource>();
        audio1.clip = clip1;
        checker = true;
        StartCoroutine(Action());
    }


    void Update()
    {
        if (!checker)
        {
            if (gameObject.transform.position.z > -30f)
            {
                gameObject.transform.Translate(0, 0, -1f * 20 * Time.deltaTime);
            }
        }

    }


    IEnumerator Action()
    {
        // Integer Random.Range excludes 100, so the wait is 1 to 99 whole seconds.
        yield return new WaitForSeconds(Random.Range(1, 100));
     
        if(StopObst.GetComponent<MenuClick>().ForObst == 0){
            audio1.PlayOneShot(clip1, 0.8f);
        }

        checker = false;
    }
}
