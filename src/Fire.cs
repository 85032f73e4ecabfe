/*
 * Outside the Editor scene, the fire removes itself when it touches a WaterParticle. It also
 * removes itself when it touches the player, whom it kills with the cause "Fire".
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col)
	{
		if (Application.loadedLevelName != "Editor")
		{
			if (col.gameObject.name == "Player")
			{
				Destroy(this.gameObject);
				col.gameObject.GetComponent<Player>().KillPlayer("Fire");
			}
			
			if (col.gameObject.name == "WaterParticle")
			{
				Destroy(this.gameObject);
			}
		}
	}

	void Deactivate () {
		Destroy(this.gameObject);
	}
}
