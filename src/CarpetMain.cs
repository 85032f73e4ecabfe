/*
 * In Start, outside the Editor scene, removes Destination's sprite so it no longer draws. It then
 * places Carpet and Destination at CPos and DPos added to this object's world position.
 */
using UnityEngine;

public class CarpetMain : MonoBehaviour {

	public GameObject Carpet;
	public GameObject Destination;
	public Vector3 CPos;
	public Vector3 DPos;

	public void ApplySettings()
	{
		Carpet.transform.position  = transform.position + CPos;
		Destination.transform.position = transform.position + DPos ;
	}

	void Start()
	{
		if (Application.loadedLevelName != "Editor") Destroy(Destination.GetComponent<SpriteRenderer>());
		if (Application.loadedLevelName != "Editor") ApplySettings();
	}
}
