/*
 * Click-driven elevator that toggles between down and up. It plays an animation and tweens its
 * collider platform by Height over 0.25 s, then blocks further toggles for 0.75 s. It can start
 * raised through ActiveAtStart.
 */
using UnityEngine;
using System.Collections;

public class Elevator : MonoBehaviour
{
    bool _ready;
    public bool Activated, ActiveAtStart;
    Animator _anim;
    public float Height;
    public GameObject ColliderPlatform;
    // Use this for initialization
    void Start()
    {
        // _ready must be set before the ActiveAtStart call below, or that first Switch would be
        // skipped.
        _ready = true;
        _anim = GetComponent<Animator>();
        if (ActiveAtStart)
        {
            Switch();
        }
    }

    void OnMouseDown()
    {
        if (LevelController.IsPlaying && !LevelController.Paused && Application.loadedLevelName != "Editor")
        {
            Switch();
        }
    }

    IEnumerator Cooldown()
    {
        yield return new WaitForSeconds(0.75f);
        _ready = true;
    }

    /// <summary>
    /// Public, so other scripts can toggle the elevator; unlike OnMouseDown, this path does not
    /// check the play or pause state.
    /// </summary>
    public void Switch()
    {
        if (_ready)
        {
            if (!Activated)
            {
                _anim.SetBool("Active", true);
                Activated = true;
                // MoveBy is relative, so up and down alternate around the start height. With
                // Height 2, the platform goes +2 and then back by -2.
                iTween.MoveBy(ColliderPlatform, iTween.Hash("y", Height, "easetype", "linear", "time", 0.25f));
            }
            else
            {
                _anim.SetBool("Active", false);
                Activated = false;
                iTween.MoveBy(ColliderPlatform, iTween.Hash("y", -Height, "easetype", "linear", "time", 0.25f));
            }
            StartCoroutine(Cooldown());
            // Setting _ready after StartCoroutine is fine, because the coroutine only yields and
            // sets _ready true 0.75 s later.
            _ready = false;
        }
    }
}
