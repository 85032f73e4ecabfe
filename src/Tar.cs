using UnityEngine;
using System.Collections;

public class Tar : MonoBehaviour {

	bool _slowing;
	Player _player;

	void Start()
	{
		_player = GameObject.Find("Player").GetComponent<Player>();
	}

	/// <summary>
	/// LateUpdate overrides the player's SpeedFactor every frame, so each Tar instance resets it to
	/// 1 when not slowing.
	/// </summary>
	void LateUpdate()
	{
		if (_slowing) _player.SpeedFactor = 0.5f;
		else _player.SpeedFactor = 1;
	}

	IEnumerator ReturnSpeed()
	{
		yield return new WaitForSeconds(.05f);
		_slowing = false;
	}

	/// <summary>
	/// Slowing is renewed while contact lasts and ends 0.05 s after it stops.
	/// </summary>
	void OnTriggerStay2D(Collider2D col)
	{
		if (col.gameObject.name == "Player" && !_slowing)
		{
			_slowing = true;
			StartCoroutine(ReturnSpeed());
		}
	}
}
