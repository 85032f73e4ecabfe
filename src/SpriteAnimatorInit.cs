/*
 * Copies the static background id stored by LevelLoader into the Animator's BackID integer, once
 * at Start.
 */
using UnityEngine;

public class SpriteAnimatorInit : MonoBehaviour {

	void Start () {

		GetComponent<Animator>().SetInteger("BackID", LevelController.BackgroundId);
	}
}
