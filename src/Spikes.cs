/*
 * Spike trap that stays idle with its Mechanism animator frozen. Outside the Editor scene, it
 * activates once its x is less than 10 beyond the player's, which includes any position behind the
 * player. Any collision with the player kills with "Fall".
 */
using UnityEngine;
using System.Collections;

public class Spikes : MonoBehaviour {

	private bool _activated = false;
	public Animator Mechanism;
	Transform _player;

	void Start () {
		Mechanism.speed = 0;
		if (Application.loadedLevelName != "Editor") _player = GameObject.Find("Player").transform;
	}	

	/// <summary>
	/// Timeline: the animator runs at 0 s, the spikes rise 0.75 over 0.8 s from 0.5 s, a Flash
	/// spawns at offset (0.38, 0.36) at 0.75 s, and the animator freezes at 2 s.
	/// </summary>
	private IEnumerator Activate()
	{
		_activated = true;
		Mechanism.speed = 1f;
		yield return new WaitForSeconds(0.5f);
		iTween.MoveBy(gameObject, iTween.Hash("y", 0.75f , "time" , 0.8f));
		yield return new WaitForSeconds(0.25f);
		Instantiate(Resources.Load("Particles/Flash") , (transform.position + new Vector3(0.38f, 0.36f)) , transform.rotation);
		yield return new WaitForSeconds(1.25f);
		Mechanism.speed = 0;
	}

	void Update () {
		if (!_activated && Application.loadedLevelName != "Editor")
		{
			if (transform.position.x - _player.position.x < 10 )
			{
				// StartCoroutine runs Activate up to its first yield at once, so _activated is
				// already set and this starts only once.
				StartCoroutine(Activate());
			}
		}
	}
	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.name == "Player")
		{
			col.gameObject.GetComponent<Player>().KillPlayer("Fall");
		}
	}
}
