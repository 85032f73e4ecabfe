/*
 * Spins MillTransform by Speed degrees per second. A click halts it for three seconds, and clicks
 * made while it is halted are ignored.
 */
using UnityEngine;
using System.Collections;

public class Mill : MonoBehaviour
{
    public Transform MillTransform;
    bool _active = true;
    public float Speed = 100;
    void Update()
    {
        if (_active)
        {
            // At Speed 100 and 60 fps, each frame adds about 1.67 degrees.
            MillTransform.eulerAngles += new Vector3(0, 0, Speed * Time.deltaTime);
        }
    }

    IEnumerator StopMill()
    {
        _active = false;
        yield return new WaitForSeconds(3);
        _active = true;
    }

    void OnMouseDown()
    {
        if (_active)
        {
            StartCoroutine(StopMill());
        }
    }
}
