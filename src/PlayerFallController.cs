/*
 * Parents the player to a Carpet or SPlatform it stays in contact with after the first half
 * second, so it rides along, and unparents it on exit. Touching level or environment colliders
 * after a fast fall kills it with the Fall death.
 */
using UnityEngine;

public class PlayerFallController : MonoBehaviour {
    public Player Pl;
    public Transform Player;


    private void OnTriggerExit2D(Collider2D col) {
        if (Player.parent == col.transform) {
            Player.parent = null;
        }
    }

    private void OnTriggerStay2D(Collider2D col) {
        if (col.gameObject.name == "Carpet" || col.gameObject.name == "SPlatform") {
            if (Time.timeSinceLevelLoad > 0.5f) {
                Debug.Log("Colliding");
                Player.parent = col.transform;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Level" || col.gameObject.tag == "EnvironmentC") {
            if (Pl.DieOnLanding) {
                Pl.KillPlayer("Fall");
            }
        }
    }
}
