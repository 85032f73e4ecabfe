/*
 * Each physics step rebuilds a shared GUI matrix that scales a 1280×800 layout to the screen; at
 * 1920×1200 the scale is 1.5.
 */
using UnityEngine;

public class GuiScaleFactor : MonoBehaviour
{
	public static Matrix4x4 GuiMatrix;
	
	private float originalWidth = 1280f;
	private float originalHeight = 800f;

	void FixedUpdate () {
		Vector3 scale = new Vector3(Screen.width / originalWidth, Screen.height / originalHeight, 1);
		GuiMatrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
	}
}
