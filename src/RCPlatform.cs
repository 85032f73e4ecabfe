/*
 * Update pins Destination's y to the platform's. A single click outside the Editor scene sets
 * Anim's "Active" bool and slides the platform linearly to Destination's x at speed 2.
 */
using UnityEngine;

public class RCPlatform : MonoBehaviour {

	public Transform Destination;
	public Animator Anim;
	private bool _canUse = true;

	void Update () {
		Destination.position = new Vector3(Destination.position.x , transform.position.y , Destination.position.z);
	}

	void OnMouseDown()
	{
		if (_canUse && Application.loadedLevelName != "Editor")
		{
			_canUse = false;
			Anim.SetBool("Active" , true);
			iTween.MoveTo(gameObject, iTween.Hash("x", Destination.position.x, "speed", 2f, "easetype", "linear"));
		}
	}
}
