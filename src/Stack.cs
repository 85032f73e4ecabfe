using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One-shot straw stack that cushions the player. On first contact it bursts particles, sets the
/// parent's animator flag, sets the player's upward speed to 2.32, and clears the player's
/// DieOnLanding flag.
/// </summary>
public class Stack : MonoBehaviour
{
    Animator _anim;
    bool Active = true;
    void Start()
    {
        // The Animator is on the parent, so the stack must be a child of the animated object.
        _anim = transform.parent.gameObject.GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Player" && Active)
        {
            Instantiate(Resources.Load("Particles/StrawBurst"), transform.position, transform.rotation);
            _anim.SetBool("Deactivated",true);
            col.rigidbody2D.velocity = new Vector2(col.rigidbody2D.velocity.x, 2.32f);
            col.GetComponent<Player>().DieOnLanding = false;
            Active = false;
        }
    }
}
