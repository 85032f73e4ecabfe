/*
 * Places Lever and Trigger at offsets added to this object's world position, with the given z
 * rotation and x scale. LevelLoader fills the six fields right after instantiating, and Start runs
 * later, applying them except in the scene named Editor.
 */
using UnityEngine;

public class BridgeMain : MonoBehaviour {

	public Vector3 LPos;
	public float LRot;
	public float LSc;
	public Vector3 TPos;
	public float TRot;
	public float TSc;
	public GameObject Lever;
	public GameObject Trigger;

	public void ApplySettings()
	{
		Lever.transform.position = transform.position + LPos;
		Lever.transform.localEulerAngles = new Vector3 (0, 0, LRot);
		Lever.transform.localScale = new Vector3 (LSc, 1, 1);
		Trigger.transform.position = transform.position + TPos;
		Trigger.transform.localEulerAngles = new Vector3 (0, 0, TRot);
		Trigger.transform.localScale = new Vector3 (TSc, 1, 1);
	}

	void Start()
	{
		if (Application.loadedLevelName != "Editor") ApplySettings();
	}
}
