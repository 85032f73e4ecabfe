/*
 * Outside the Editor scene, the platform ping-pongs forever between its start position and
 * Destination's x and y at speed 2, linearly. A click pauses it for 1.5 s, and _ready ignores
 * clicks until it resumes.
 */
using UnityEngine;
using System.Collections;

public class SPlatform : MonoBehaviour {

	public Transform Destination;
	private bool _ready = true;
	
	void Start()
	{
		if (Application.loadedLevelName != "Editor") iTween.MoveTo(gameObject, iTween.Hash("x", Destination.position.x,"y", Destination.position.y, "speed", 2f, "easetype", "linear", "looptype", "pingPong"));
	}

	private IEnumerator Pause()
	{
		_ready = false;
		iTween.Pause(gameObject);
		yield return new WaitForSeconds(1.5f);
		iTween.Resume(gameObject);
		_ready = true;
	}

	void OnMouseDown()
	{
		if (_ready)
		{
			StartCoroutine(Pause());
		}
	}
}
