/*
 * Each accepted Switch alternates the bridge between local z 0, over 1 s, and localScale.x times
 * 90, over 0.75 s; a scale of -1 gives -90. The first call goes to 0. Calls made during the 0.75 s
 * Cooldown are dropped, and ActiveOnStart makes Start issue that first call.
 */
using UnityEngine;
using System.Collections;

public class Bridge : MonoBehaviour {

	private bool _ready;
	private bool _activated;
	public float Speed;
	public bool ActiveOnStart;
	private float _rot;

	private IEnumerator Cooldown()
	{
		yield return new WaitForSeconds(.75f);
		_ready = true;
	}

	void Start()
	{
		_ready = true; 
		if (ActiveOnStart) Switch();
	}

	public void Switch () {
		if (_ready)
		{
			if (!_activated)
			{
				_activated = true;
				iTween.RotateTo(gameObject, iTween.Hash("z", 0, "easetype", "easeInQuad", "time", 1.0f, "islocal", true));
			}
			else
			{
				_activated = false;
				iTween.RotateTo(gameObject, iTween.Hash("z", transform.localScale.x * 90, "easetype", "easeInQuad", "time", .75f, "islocal", true));
			}
			_ready = false; 
			StartCoroutine(Cooldown());
		}
	}
}
