/*
 * Each frame, draws a thin line through this object's child transforms, skipping any child named
 * Rope, with every point placed at z of -1.
 */
using UnityEngine;

public class LineRender : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		GetComponent<LineRenderer>().material = Resources.Load<Material>("Line");
		GetComponent<LineRenderer>().SetWidth(0.02f, 0.02f);
	}

	// Update is called once per frame
	void Update () {
		int i = 0;
		GetComponent<LineRenderer>().SetVertexCount(this.transform.childCount);
		// An object named PlatformHook always uses three vertices, whatever its child count.
		if(gameObject.name == "PlatformHook")
			GetComponent<LineRenderer>().SetVertexCount(3);
		foreach(Transform item in this.transform) {
			if(item.name != "Rope") {
				Vector3 position = item.position;
				position = new Vector3(position.x, position.y, -1);
				GetComponent<LineRenderer>().SetPosition(i, position);
				i++;
			}
		}
	}
}
