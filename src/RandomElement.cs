/*
 * With Chance percent odds, swaps this object for a random entry of Blocks at the same pose.
 */
using UnityEngine;

public class RandomElement : MonoBehaviour
{
	public GameObject[] Blocks;
	public int Chance;

	// Use this for initialization
	void Start () {
		if(Random.Range(0,100) < Chance){
			Instantiate(Blocks[Random.Range(0,Blocks.Length)], transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
