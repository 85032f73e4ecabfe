using System.Collections;
using UnityEngine;

/// <summary>
/// Decorative barrel that starts its animation 0.5–2.5 s after first appearing on a camera.
/// </summary>
public class dec_barrel02 : MonoBehaviour
{
    bool _active;

    IEnumerator Activate()
    {
        // Set before the delay, so becoming visible again during the wait does not start a second
        // timer.
        _active = true;
        yield return new WaitForSeconds(Random.Range(0.5f, 2.5f));
        GetComponent<Animator>().SetBool("Active", true);
    }

    void OnBecameVisible()
    {
        if (!_active)
        {
            StartCoroutine(Activate());
        }
    }
}
