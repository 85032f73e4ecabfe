using UnityEngine;
using System;


/// <summary>
/// Hazard trigger. It kills the player with Type as the cause, and spawns BlobPrefab 0.3 above
/// itself on hitting environment, obstacles or water particles.
/// </summary>
public class Water_v2 : MonoBehaviour
{
    public GameObject BlobPrefab;
    public String Type;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Player")
        {
            col.gameObject.GetComponent<Player>().KillPlayer(Type);
        }

        // This check is independent of the player check, so one contact can do both when the
        // matching name and tag apply.
        if (col.gameObject.tag == "Environment" || col.gameObject.tag == "EnvironmentC" || col.gameObject.tag == "Obstacles" || col.gameObject.name == "WaterParticle")
        {
            Instantiate(BlobPrefab,transform.position + new Vector3(0,0.3f), transform.rotation);
        }
    }
}
