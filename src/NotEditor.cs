using UnityEngine;

public class NotEditor : MonoBehaviour {

	public Transform Crate;

	// Use this for initialization
	void Start () 
	{
		// Outside the Editor scene the collider and body are removed, so they never act in play.
		if(Application.loadedLevelName != "Editor"){
			Destroy(GetComponent<CircleCollider2D>());
			Destroy(GetComponent<Rigidbody2D>());
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(Application.loadedLevelName == "Editor"){
			// Keeps the editor collider centred on the crate.
			GetComponent<CircleCollider2D>().center = Crate.localPosition;
		}
	}
}
