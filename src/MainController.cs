/*
 * Steers the car sideways from the "Horizontal" axis scaled by speed while Donta is nonzero,
 * keeping world z within -7.1 to 6.
 */
using UnityEngine;

public class MainController : MonoBehaviour
{
    public float speed = 10;
    public float Donta = 1;

    void Start()
    {

    }

    void Update()
    {
        if(speed <= 0)
        {
            // A speed of zero or below is reset to 0.5.
            speed = 0.5f;
        }
        if(Donta != 0)
        {
            float x = CnControls.CnInputManager.GetAxis("Horizontal") * speed;
            transform.Translate(0, 0, x);
            Vector3 y = transform.position;
            y.z = Mathf.Clamp(y.z, -7.1f, 6f);
            transform.position = y;
        }

    }

 
}
