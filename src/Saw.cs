/*
 * Blade that spins RotationSpeed degrees per second about its own z axis and kills the player with
 * "LostGold" on trigger contact. The Editor scene removes the saw's CircleCollider2D, while play
 * removes Main's BoxCollider2D.
 */
using UnityEngine;

public class Saw : MonoBehaviour {

	public float RotationSpeed;
	public Transform Main;
	public SliderJoint2D Joint2D;

	void Start()
	{
		if (Application.loadedLevelName == "Editor")
		{
			Destroy(GetComponent<CircleCollider2D>());
		}
		else
		{
			Destroy(Main.gameObject.GetComponent<BoxCollider2D>());
		}
	}
	
	void Update () {
		transform.RotateAround(transform.position, Vector3.forward, RotationSpeed * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "Player") col.gameObject.GetComponent<Player>().KillPlayer("LostGold");
	}
}
