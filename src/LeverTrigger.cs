/*
 * Lever whose Switch flips the Animator's "Active" bool. A 0.75 s Cooldown drops any call made in
 * between, and ActiveOnStart flips the lever once in Start. A click also switches the Bridge on
 * TriggerObject, if there is one, which keeps its own 0.75 s cooldown.
 */
using UnityEngine;
using System.Collections;

public class LeverTrigger : MonoBehaviour {

	public GameObject TriggerObject;
	private bool _ready;
	private bool _activated;
	private Animator _anim;
	public bool ActiveOnStart;

	/// <summary>
	/// The bridge call doesn't depend on the lever's result, so a lever still on cooldown still
	/// forwards the click.
	/// </summary>
	void OnMouseDown () {
		Switch();
		if (TriggerObject.GetComponent<Bridge>() != null) TriggerObject.GetComponent<Bridge>().Switch();
	}

	private IEnumerator Cooldown()
	{
		yield return new WaitForSeconds(.75f);
		_ready = true;
	}

	void Start()
	{
		_anim = GetComponent<Animator>();
		_ready = true; 
		if (ActiveOnStart) Switch();
	}

	public void Switch () {
		if (_ready)
		{
			if (!_activated)
			{
				_anim.SetBool("Active" , true);
				_activated = true;
			}
			else
			{
				_anim.SetBool("Active" , false);
				_activated = false;
			}
			_ready = false; 
			StartCoroutine(Cooldown());
		}
	}
}
