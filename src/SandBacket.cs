using UnityEngine;

/// <summary>
/// Sand bucket that puts out "Tar" or "Fire": both it and the touched object are destroyed.
/// </summary>
public class SandBacket : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.name == "Tar" || col.gameObject.name == "Fire")
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
    }
}
