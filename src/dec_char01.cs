using UnityEngine;

/// <summary>
/// Decorative character that gains a physics body and plays its animation when the player touches
/// it, so it then falls under gravity.
/// </summary>
public class dec_char01 : MonoBehaviour
{
    Animator _anim;

    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Player")
        {
            Debug.Log("123");
            gameObject.AddComponent<Rigidbody2D>();
            _anim.SetBool("Active", true);
        }
    }
}
