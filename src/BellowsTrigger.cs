/*
 * Destroys any object named exactly "Fire" that enters this trigger, and logs every entrant's
 * name.
 */
using UnityEngine;

public class BellowsTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log(col.gameObject.name);
        if (col.gameObject.name == "Fire")
        {
            Destroy(col.gameObject);
        }
    }

}
