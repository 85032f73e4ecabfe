/*
 * Restores normal time, stores Background for part loading, and spawns StartPart at the world
 * origin.
 */
using UnityEngine;

public class SM_Init : MonoBehaviour 
{
	public int Background;
	public GameObject StartPart;
    

	void Start() 
	{
		Time.timeScale = 1;
		LevelController.BackgroundId = Background;
		Instantiate(StartPart, Vector3.zero, transform.rotation);
	}	
}
