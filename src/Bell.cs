/*
 * Clicking the bell during play nudges the bell itself and rings it. Ringing pushes nearby
 * environment bodies away and triggers Die on nearby obstacles named "Death". A two-second
 * cooldown then resets the animation and allows another ring.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bell : MonoBehaviour
{
    public float Range, Power;
    Transform _environment, _obstacles;
    Animator _anim;
    bool _ready = true;
    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<Animator>();
        _environment = GameObject.Find("Environment").transform;
        _obstacles = GameObject.Find("Obstacles").transform;
    }

    IEnumerator Cooldown()
    {
        // _ready is cleared as soon as the coroutine starts, so clicks during the two seconds are
        // ignored.
        _ready = false;
        yield return new WaitForSeconds(2f);
        _anim.SetBool("Activated", false);
        _ready = true;
    }

    /// <summary>
    /// The environment push scales with Power divided by distance: with Power 100, a body 2 units
    /// away gets 50 and one 0.5 units away gets 200. Only direct children of each parent are
    /// scanned.
    /// </summary>
    void Ring()
    {
        foreach (Transform e in _environment)
        {

            float distance = Vector3.Distance(transform.position, e.position);

            if (distance < Range && e.GetComponent<Rigidbody2D>() != null)
            {
                Rigidbody2D rb = e.rigidbody2D;
                Vector3 dir = (e.transform.position - transform.position);
                rb.AddForce(dir.normalized * Power / distance);
            }
        }

        foreach (Transform o in _obstacles)
        {
            float distance = Vector3.Distance(transform.position, o.position);
            // Obstacles are affected at twice the push radius, but only if named exactly "Death".
            if (distance < Range * 2 && o.name == "Death")
            {
                o.GetComponent<Death>().Die();
            }
        }
    }

    void OnMouseDown()
    {
        if (LevelController.IsPlaying && !LevelController.Paused && _ready && Application.loadedLevelName != "Editor")
        {
            // This force is applied to the bell's own rigidbody before the ring.
            rigidbody2D.AddForce(new Vector2(100, 0));
            Ring();
            _anim.SetBool("Activated", true);
            StartCoroutine(Cooldown());
        }
    }
}
