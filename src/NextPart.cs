/*
 * Spawns one random next part 9 units to the right once the player is within 10 units, then never
 * spawns again.
 */
using UnityEngine;

public class NextPart : MonoBehaviour 
{
	public string[] Parts;

	private Transform _player;
	private bool _canPlace = true;

	// Use this for initialization
	void Start () 
	{
		_player = GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(_canPlace){
			if(transform.position.x - _player.position.x < 10f){
				// Loads the part by name from a folder picked by LevelController.BackgroundId.
				Object.Instantiate(Resources.Load("SurvivalMode/" + LevelController.BackgroundId + "/" + Parts[Random.Range(0, Parts.Length)]), transform.position + new Vector3(9f,0f,0f), transform.rotation);
				_canPlace = false;
			}
		}
	}
}
