/*
 * Both Unity callbacks are empty, so the component adds no behaviour to its object.
 */
using UnityEngine;

public class RCCage : MonoBehaviour {

	void Start () {
	}

	void Update () {
	}
}
