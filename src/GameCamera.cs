/*
 * Follows the target horizontally, keeping 4.5 units ahead of it with height and depth unchanged,
 * smoothed while IsMoving, KingAlive and IsPlaying all hold.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {
    public static bool IsMoving;
    public Transform target;
    private Player pl;
    public float dampTime = 0.1f;
    /// <summary>
    /// SmoothDamp reads and updates this every frame, and the end-of-level paths zero it.
    /// </summary>
    public Vector3 velocity = Vector3.zero;

    private void Start() {
        IsMoving = true;
        pl = target.gameObject.GetComponent<Player>();
    }

    private void Update() {
        if (IsMoving && LevelController.KingAlive && LevelController.IsPlaying) {
            Vector3 destination = new Vector3(target.transform.position.x + 4.5f, transform.position.y,
                                              transform.position.z);
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
    }
}
