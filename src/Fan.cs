/*
 * Fan that, while the mouse is held on it, pushes the player if the player is within its trigger
 * and closer than 2.5 units.
 */
using UnityEngine;

public class Fan : MonoBehaviour
{
    public float Power;
    public Transform Direction;
    bool _active;

    void OnMouseDown()
    {
        _active = true;
    }

    void OnMouseUp()
    {
        _active = false;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.name == "Player" && Vector3.Distance(col.transform.position, transform.position) < 2.5f && _active)
        {
            Debug.DrawLine(col.transform.position, transform.position, Color.red);
            Debug.Log("Stay");
            // The force is not normalized, so it scales with how far Direction sits from the fan.
            // With Direction 1 unit up and Power 20, it pushes 20 up each physics step.
            col.rigidbody2D.AddForce((Direction.position - transform.position) * Power);
        }

    }
}
