/*
 * A click outside the Editor scene moves the carpet to Destination's x and y at speed 1. _ready is
 * never reset, so it moves only once.
 */
using UnityEngine;

public class Carpet : MonoBehaviour {

	public Transform Destination;
	private bool _ready = true;

	void OnMouseDown()
	{
		if (_ready && Application.loadedLevelName != "Editor")
		{
			_ready = false;
			iTween.MoveTo(gameObject, iTween.Hash("x", Destination.position.x,"y", Destination.position.y,  "speed", 1f));
		}
	}
}
