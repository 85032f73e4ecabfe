using UnityEngine;

public class RopeEditor : MonoBehaviour {

	public Transform ColliderEditor;
	public Transform Hook;

	// Use this for initialization
	void Start () {
		// Outside the Editor scene the editor-only body and collider are removed, so the rope
		// takes no editor physics.
		if(Application.loadedLevelName != "Editor") {
			Destroy(GetComponent<Rigidbody2D>());
			Destroy(ColliderEditor.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "Editor") {
			// Keeps the editor collider on the hook while editing.
			ColliderEditor.position = Hook.position;
		}
	}
}
