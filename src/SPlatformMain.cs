/*
 * In Start, outside the Editor scene, removes Destination's sprite so it no longer draws. It then
 * places Platform and Destination at PPos and DPos added to this object's world position.
 */
using UnityEngine;

public class SPlatformMain : MonoBehaviour {

	public Vector3 DPos;
	public Vector3 PPos;
	public GameObject Platform;
	public GameObject Destination;

	public void ApplySettings()
	{
		Platform.transform.position = transform.position + PPos ;
		Destination.transform.position = transform.position + DPos ;
	}

	void Start()
	{
		if (Application.loadedLevelName != "Editor") Destroy(Destination.GetComponent<SpriteRenderer>());
		if (Application.loadedLevelName != "Editor") ApplySettings();
	}
}
