using UnityEngine;

/// <summary>
/// The first time the player enters, this sets its vertical velocity to 7 while keeping its
/// horizontal speed.
/// </summary>
public class Ramp02 : MonoBehaviour
{
    bool Active = true;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Player" && Active)
        {
            Debug.Log("df");
            col.rigidbody2D.velocity = new Vector2(col.rigidbody2D.velocity.x, 7);
            Active = false;
        }
    }
}
