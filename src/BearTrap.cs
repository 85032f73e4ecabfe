/*
 * Trap that starts armed and acts only once. A collider tagged Player and named Player is killed
 * with "LostGold". A collider tagged Environment is crushed: its parent is destroyed and a crash
 * particle is spawned. Either way Deactivate closes and disarms the trap, so it ignores later
 * contacts.
 */
using UnityEngine;

public class BearTrap : MonoBehaviour
{
	public bool Activated;
	private Animator _anim;

	void Start ()
	{
		_anim = GetComponent<Animator>();
		Activated = true;
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		switch (col.gameObject.tag)
		{
		case "Player":
			if (Activated && col.gameObject.name == "Player")
			{
				col.gameObject.GetComponent<Player>().KillPlayer("LostGold");
				Deactivate();
			}
			break;
			
		case "Environment":
			if (Activated)
			{
				Deactivate();
				// Detaching DragTrail keeps it alive if it sits under the object destroyed below.
				if (GameObject.Find("DragTrail") != null)
				{
					GameObject.Find("DragTrail").transform.parent = null;
				}
				Destroy(col.transform.parent.gameObject);
				// Destroy only takes effect at the end of the frame, so the parent's name can
				// still be read here to build the particle path.
				Instantiate (Resources.Load("Particles/CrashObjects/" + col.transform.parent.name), transform.position, transform.rotation);
			}
			break;
		}
	}


	void Deactivate () {
		_anim.SetBool("Activated", true);
		iTween.MoveBy(gameObject, iTween.Hash("y", -0.1f, "time", 0.5f));
		Activated = false;
	}
}
