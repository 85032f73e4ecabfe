// Stand-in for the UI package's camera: sends OnClick to the object under the mouse when
// button 0 goes down.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	void Update()
	{
		if (!Input.GetMouseButtonDown(0)) return;
		Collider2D hit = Physics2D.OverlapPoint(camera.ScreenToWorldPoint(Input.mousePosition));
		if (hit != null) hit.gameObject.SendMessage("OnClick");
	}
}
