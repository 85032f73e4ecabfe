/*
 * Chasing crowd. It starts 8 units left of the editor start position, tracks the king's height,
 * and moves right with slowly rising speed until it touches the player, whom it kills with cause
 * "Crowd".
 */
using UnityEngine;

public class Crowd : MonoBehaviour
{
    public Transform King;
    public bool Stopped;
    float _speed = 2.5f;

    void Start()
    {
        transform.position = new Vector3((EditorController.StartPos.x - 8), 0);
        Stopped = false;
    }

    void FixedUpdate()
    {
        if (!Stopped)
        {
            // The crowd's height follows the King each physics step, 0.35 units above it.
            transform.position = new Vector2(transform.position.x, King.position.y + 0.35f);
            rigidbody2D.velocity = new Vector2(_speed, 0);
            // Inside FixedUpdate, deltaTime is the fixed step, so speed grows by 1/15 per second:
            // from 2.5 to 3.5 after 15 seconds.
            _speed += Time.deltaTime/15;

        }
        else
            rigidbody2D.velocity = Vector2.zero;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Player")
        {
            Stopped = true;
            rigidbody2D.velocity = new Vector2(0,0);
            col.gameObject.GetComponent<Player>().KillPlayer("Crowd");
        }
    }
}
