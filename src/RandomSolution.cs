/*
 * Spawns one random entry of Solutions at this object's position and rotation.
 */
using UnityEngine;

public class RandomSolution : MonoBehaviour 
{
	public GameObject[] Solutions;

	// Use this for initialization
	void Start () {
		Instantiate(Solutions[Random.Range(0,Solutions.Length)], transform.position, transform.rotation);
	}
}
