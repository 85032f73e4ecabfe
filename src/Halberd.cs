using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Click toggles this object's local z rotation between 0 and 90 degrees with a 0.5 s eased tween.
/// A 0.75 s cooldown lets each tween finish before the next toggle.
/// </summary>
public class Halberd : MonoBehaviour
{
    bool Activated;
    public float Speed;
    float _rot;
    bool _ready = true;

    void OnMouseDown()
    {
        Switch();
    }

    IEnumerator Cooldown()
    {
        yield return new WaitForSeconds(0.75f);
        _ready = true;
    }

    /// <summary>
    /// Unlike other clickable objects here, this toggle does not check the play or pause state.
    /// </summary>
    public void Switch()
    {
        if (_ready)
        {
            if (!Activated)
            {
                Activated = true;
                iTween.RotateTo(gameObject, iTween.Hash("z", 90, "easetype", "easeInCubic", "time", 0.5f, "islocal", true));
            }
            else
            {
                Activated = false;
                iTween.RotateTo(gameObject, iTween.Hash("z", 0, "easetype", "easeInCubic", "time", 0.5f, "islocal", true));
            }
            _ready = false;
            StartCoroutine(Cooldown());
        }
    }
}
