using UnityEngine;

public class Distance : MonoBehaviour {

	public Transform Player;

	private GUIText _text;

	// Use this for initialization
	void Start () {
		_text = GetComponent<GUIText>();
	}
	
	// Update is called once per frame
	void Update () {
		// Shows whole units travelled along x, truncated toward zero.
		_text.text = ((int)Player.position.x).ToString();
	}
}
