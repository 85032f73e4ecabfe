/*
 * Breakable knight. Touching the player kills the player with "LostGold" and crashes the knight. A
 * single click outside the Editor scene also crashes it.
 */
using UnityEngine;

public class Knight : MonoBehaviour {

	bool _ready = true;

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name == "Player" && _ready)
		{
			col.gameObject.GetComponent<Player>().KillPlayer("LostGold");
			Crash();
		}
	}

	void Crash()
	{
		// Each child becomes a free physics body with its colliders enabled and a random push: x
		// velocity -2..2, y velocity 0..3, spin -30..30 degrees per second. Each child needs these
		// colliders and a first child with a BoxCollider2D.
		foreach (Transform child in transform)
		{
			child.rigidbody2D.isKinematic = false;
			child.gameObject.GetComponent<CircleCollider2D>().enabled = true;
			child.gameObject.GetComponent<PolygonCollider2D>().enabled = true;
			child.rigidbody2D.velocity = new Vector2(Random.Range(-2f, 2f) ,Random.Range(0f , 3f));
			child.rigidbody2D.angularVelocity = Random.Range(-30f , 30f);
			child.GetChild(0).gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}

		// Runs backwards because detaching a child lowers childCount and shifts the indices of the
		// remaining children.
		for (int i = transform.childCount - 1; i >= 0; i--)
		{
			transform.GetChild(i).parent = null;
		}
	}

	void OnMouseDown()
	{
		if (_ready && Application.loadedLevelName != "Editor")
		{
			_ready = false;
			Crash();
		}
	}
}
