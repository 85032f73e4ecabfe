/*
 * Destroys its own game object Delay seconds after Start, counted in scaled game time.
 */
using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {
	
	public float Delay;

	void Start () {
		StartCoroutine(DestroyThis());
	}

	IEnumerator DestroyThis()
	{
		yield return new WaitForSeconds(Delay);
		Destroy(gameObject);
	}
}
