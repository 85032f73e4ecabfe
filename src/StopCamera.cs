/*
 * Detaches itself and drops to height zero on start. When it becomes visible outside the Editor
 * scene, it becomes the camera's target with slower damping.
 */
using UnityEngine;

public class StopCamera : MonoBehaviour {
    private void Start() {
        transform.parent = null;
        transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
    }

    private void OnBecameVisible() {
        if (Application.loadedLevelName == "Editor") return;
        GameCamera cc = GameObject.Find("Camera").GetComponent<GameCamera>();
        cc.target = transform;
        cc.dampTime = 2f;
    }
}
