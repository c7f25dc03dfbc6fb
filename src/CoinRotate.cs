/*
 * Spins this object about its local left axis at speed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
    public float speed = 10;

    void Update()
    {
        gameObject.transform.Rotate(
            Vector3.left,
            speed * Time.deltaTime
            );
    }
}
