/*
 * Swing anchor. In the editor scene it and its parent get kinematic bodies. In play, the parent's
 * box collider is removed and this object is pinned to its starting position while rotation stays
 * free.
 */
using UnityEngine;

public class Swing : MonoBehaviour
{
    Vector3 pos;
    void Start()
    {
        if (Application.loadedLevelName == "Editor")
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
            transform.parent.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        }
        else
        {
            Destroy(transform.parent.gameObject.GetComponent<BoxCollider2D>());
        }
        pos = transform.position;

    }
    void Update()
    {
        if (Application.loadedLevelName != "Editor")
        {
            // Only position is reset, so physics can still turn the object around the fixed point.
            transform.position = pos;
        }
    }
}
