using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ramp whose axis collider swings between 9 and 36 degrees. A click flips the Activated direction,
/// with an animation flag kept in step and a 0.75 s cooldown. Update drives the collider every
/// frame.
/// </summary>
public class Ramp : MonoBehaviour
{
    public bool Activated;
    public Transform AxisCollider;
    Animator _anim;
    bool _ready;
    float _rot;
    float _speed = 11f;
    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<Animator>();

        // A ramp set Activated in the inspector starts with its animation already in the active
        // state.
        if (Activated)
        {
            _anim.SetBool("Active", true);
        }
        _ready = true;
    }

    IEnumerator Cooldown()
    {
        yield return new WaitForSeconds(0.75f);
        _ready = true;
    }

    void OnMouseDown()
    {
        if (LevelController.IsPlaying && !LevelController.Paused)
        {
            Switch();
        }
    }

    void Update()
    {
        if (Activated)
        {
            // The axis turns at 100 degrees per second, so a full sweep from 9 to 36 degrees takes
            // about 0.27 s.
            AxisCollider.Rotate(0, 0, 100 * Time.deltaTime);
        }
        else
        {
            AxisCollider.Rotate(0, 0, -100 * Time.deltaTime);
        }
        _rot = AxisCollider.localEulerAngles.z;
        // The clamp keeps the axis resting at 36 when active and at 9 when inactive, even though
        // rotation is applied every frame.
        _rot = Mathf.Clamp(_rot, 9f, 36f);
        AxisCollider.transform.localEulerAngles = new Vector3(0, 0, _rot);
    }

    public void Switch()
    {
        if (_ready)
        {
            if (!Activated)
            {
                _anim.SetBool("Active", true);
                Activated = true;
            }
            else
            {
                _anim.SetBool("Active", false);
                Activated = false;
            }
            StartCoroutine(Cooldown());
            _ready = false;
        }
    }
}
