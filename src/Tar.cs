using UnityEngine;
using System.Collections;

public class Tar : MonoBehaviour {

	bool _slowing;
	Player _player;

	void Start()
	{
		if (Application.loadedLevelName != "Editor") _player = GameObject.Find("Player").GetComponent<Player>();
	}

	/// <summary>
	/// LateUpdate holds the player's SpeedFactor at 0.5 while slowing; ReturnSpeed sets it back to
	/// 1, so a Tar the king is not in leaves it alone.
	/// </summary>
	void LateUpdate()
	{
		if (_slowing) _player.SpeedFactor = 0.5f;
	}

	IEnumerator ReturnSpeed()
	{
		yield return new WaitForSeconds(.05f);
		_slowing = false;
		_player.SpeedFactor = 1;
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
