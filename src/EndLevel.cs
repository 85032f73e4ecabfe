/*
 * Level goal. The first time the player enters, it spins with a bounce and runs the player's
 * Finish coroutine.
 */
using UnityEngine;

public class EndLevel : MonoBehaviour
{
    bool _active = true;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (_active && col.gameObject.name == "Player")
        {
            _active = false;
            iTween.RotateTo(gameObject, iTween.Hash("y", 90f, "time", 1f, "easetype", "easeOutBounce"));
            // The coroutine is started on this component, so it is tied to this EndLevel object's
            // lifetime.
            StartCoroutine(col.gameObject.GetComponent<Player>().Finish());
        }
    }
}
