/*
 * One-shot click handler. It plays the bellows animation and enables its Trigger object, which
 * holds a BellowsTrigger.
 */
using UnityEngine;

public class Bellows : MonoBehaviour
{
    bool _ready = true;
    Animator _anim;
    public GameObject Trigger;

    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    void OnMouseDown()
    {
        if (LevelController.IsPlaying && !LevelController.Paused && Application.loadedLevelName != "Editor" && _ready)
        {
            // _ready is never set back, so the bellows fires only once per scene load.
            _ready = false;
            _anim.SetBool("Activated", true);
            Trigger.SetActive(true);
        }
    }
}
