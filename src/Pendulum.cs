/*
 * Outside the Editor scene, the pendulum first swings to z 89 at speed 100. Then oncomplete chains
 * RotateToRight and RotateToLeft, each a 1.2 s swing between -89 and 89. A click freezes the tween
 * for 1.5 s, and _ready ignores further clicks until it resumes. Any collision with the player
 * kills with "LostGold".
 */
using UnityEngine;
using System.Collections;

public class Pendulum : MonoBehaviour {

	private bool _ready = true;

	void Start()
	{
		if (Application.loadedLevelName != "Editor") iTween.RotateTo(gameObject, iTween.Hash("z", 89f, "speed", 100f, "easetype", "easeInOutQuart", "oncomplete", "RotateToRight"));
	}

	void RotateToRight()
	{
		iTween.RotateTo(gameObject, iTween.Hash("z", -89f, "easetype", "easeInOutQuart", "time", 1.2f, "oncomplete", "RotateToLeft"));
	}
	
	void RotateToLeft()
	{
		iTween.RotateTo(gameObject, iTween.Hash("z", 89f, "easetype", "easeInOutQuart", "time", 1.2f, "oncomplete", "RotateToRight"));
	}

	IEnumerator Pause()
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

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.name == "Player")
		{
			col.gameObject.GetComponent<Player>().KillPlayer("LostGold");
		}
	}
}
