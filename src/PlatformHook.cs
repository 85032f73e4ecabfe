/*
 * Hook that, outside the Editor scene, catches the first object named Backet or HookCrate. It
 * strips that object's DistanceJoint2D and Rigidbody2D so physics stops moving it, and snaps it
 * 0.46 below the hook with the hook's rotation as a child. It then moves Platform to Destination's
 * y at speed 1 and lowers Rope by 1 over 1.5 s.
 */
using UnityEngine;

public class PlatformHook : MonoBehaviour {

	public Transform Platform;
	public Transform Destination;
	public GameObject Rope;
	private bool _ready = true;

	void Update()
	{
		Destination.position = new Vector3(Platform.position.x , Destination.position.y, Destination.position.z);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (_ready && Application.loadedLevelName != "Editor")
		{
			if (col.gameObject.name == "Backet" || col.gameObject.name == "HookCrate")
			{
				_ready = false;
				Destroy(col.gameObject.GetComponent<DistanceJoint2D>());
				Destroy(col.gameObject.GetComponent<Rigidbody2D>());
				col.transform.position = transform.position + new Vector3(0 , -.46f);
				col.transform.rotation = transform.rotation;
				col.transform.parent = transform;
				iTween.MoveTo(Platform.gameObject, iTween.Hash("y", Destination.position.y , "speed", 1f));
				iTween.MoveBy(Rope, iTween.Hash("y", -1f , "easetype" , "easeInOutQuart" , "time" , 1.5f));
			}
		}
	}
}
