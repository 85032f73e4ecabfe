/*
 * Bobbing enemy that either kills the player on contact or dies through Die, whichever happens
 * first, since both clear _active. TweenUp and TweenDown chain each other through iTween
 * oncomplete, moving 0.1 up or down per second until _alive is cleared. Contact plays state 2,
 * spawns the slash 0.75 to the left and kills the player after 0.15 s. Die plays state 1, floats
 * up 0.75 and destroys the object after 1 s.
 */
using UnityEngine;
using System.Collections;

public class Death : MonoBehaviour {

	private Animator _anim;

	private bool _active = true;
	private bool _alive = true;

	public GameObject SlashParticle;

	void Start () {
		if (Application.loadedLevelName != "Editor") TweenUp ();
		_anim = GetComponent<Animator>();
	}

	void TweenUp()
	{
		if (_alive)
		iTween.MoveBy(gameObject, iTween.Hash("y", 0.1f, "time", 1.0f, "oncomplete", "TweenDown", "easetype", "linear"));
	}
	
	void TweenDown()
	{
		if (_alive)
		iTween.MoveBy(gameObject, iTween.Hash("y", -0.1f, "time", 1.0f, "oncomplete", "TweenUp", "easetype", "linear"));
	}

	public void Die()
	{
		if (_active)
		{
			_alive = false;
			_active = false;
			_anim.SetInteger("State", 1);
			iTween.MoveBy(gameObject, iTween.Hash("y", 0.75f, "speed",0.1f));
			// With no argument this calls the coroutine below, not Object.Destroy.
			StartCoroutine(Destroy());
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.name == "Player" && _active)
		{
			_active = false;
			StartCoroutine(KillPlayer(col));
			Instantiate(SlashParticle, transform.position - new Vector3 (0.75f, 0), transform.rotation);
			_anim.SetInteger("State", 2);
		}
	}

	private IEnumerator KillPlayer(Collider2D col)
	{
		yield return new WaitForSeconds(0.15f);
		col.gameObject.GetComponent<Player>().KillPlayer("LostGold");
	}

	private IEnumerator Destroy()
	{
		yield return new WaitForSeconds(1.0f);
		// With an argument, Destroy resolves to Object.Destroy rather than this class's coroutine.
		Destroy(gameObject);
	}
}
