/*
 * Settings holder filled by LevelLoader. In Start, outside the Editor scene, it removes
 * Destination's sprite and places Hook, Platform and Destination at HPos, PPos and DPos added to
 * this object's world position. For example, (5,0,0) plus (0,-2,0) gives (5,-2,0).
 */
using UnityEngine;

public class PlatformMain : MonoBehaviour {

	public Vector3 HPos;
	public Vector3 PPos;
	public Vector3 DPos;
	public GameObject Hook;
	public GameObject Platform;
	public GameObject Destination;

	public void ApplySettings()
	{
		Hook.transform.position  = transform.position + HPos;
		Platform.transform.position = transform.position + PPos ;
		Destination.transform.position = transform.position + DPos ;
	}

	void Start()
	{
		if (Application.loadedLevelName != "Editor") Destroy(Destination.GetComponent<SpriteRenderer>());
		if (Application.loadedLevelName != "Editor") ApplySettings();
	}
}
