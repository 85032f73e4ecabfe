/*
 * At Start, loads the sprite at SpriteFolderPath followed by the background id, so "A/" and id 2
 * give "A/2". A missing resource loads null and clears the sprite.
 */
using UnityEngine;

public class SpriteInit : MonoBehaviour {
	
	public string SpriteFolderPath;
	
	void Start () {
		GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(SpriteFolderPath + LevelController.BackgroundId);
	}
}
