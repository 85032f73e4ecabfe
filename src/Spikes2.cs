/*
 * Kills the player with the cause "Fall" whenever the player collides with this object.
 */
using UnityEngine;

public class Spikes2 : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.name == "Player")
		{
			col.gameObject.GetComponent<Player>().KillPlayer("Fall");
		}
	}
}
