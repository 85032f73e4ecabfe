/*
 * Drag handle that, after a click on it and while the mouse is held, slides along its local y. It
 * moves only during play, unpaused and outside the Editor scene. Each frame's step is the
 * direction of the mouse motion divided by 15, clamped to Ymin..Ymax.
 */
using UnityEngine;

public class SawMove : MonoBehaviour
{

	public Transform Saw;
	private Camera cam;
	private Vector3 _oldPos;
	private Vector3 _newPos;
	private Vector3 _deltaPos;
	private bool _isMoving;

	public float Ymin = -1;
	public float Ymax = 1;

	/// <summary>
	/// Set to -1 in Start when this object lies below or left of Saw, which flips the drag
	/// direction.
	/// </summary>
	private int yr = 1;
	private int xr = 1;

	void Start()
	{
		if (transform.position.y < Saw.position.y) yr = -1;
		if (transform.position.x < Saw.position.x) xr = -1;

		if (Application.loadedLevelName != "Editor") Destroy(transform.parent.gameObject.GetComponent<BoxCollider2D>());
		cam= GameObject.Find ("Camera").GetComponent<Camera>();
	}

	void OnMouseDown() {
		_oldPos = Input.mousePosition;
		_isMoving = true;
	}

	void OnMouseUp() {
		_isMoving = false;
	}

	void Update()
	{
		if (LevelController.IsPlaying && !LevelController.Paused)
		{
			if (_isMoving && Application.loadedLevelName != "Editor")
			{
				_newPos = Input.mousePosition;
				_deltaPos = _newPos - _oldPos;

				float y;

				// Within 45 degrees of 0 or 180 the parent's y axis is near vertical, so vertical
				// mouse motion drives the handle; otherwise horizontal motion does.
				if ((transform.parent.localEulerAngles.z >= 315 ||
				    transform.parent.localEulerAngles.z <= 45) ||
				   (transform.parent.localEulerAngles.z >= 135 &&
				   transform.parent.localEulerAngles.z <= 225))
				{
					// Dragging straight up with yr 1 gives a normalized y of 1, so y rises 1/15 ≈
					// 0.067 per frame at any drag speed. No mouse motion normalizes to zero and
					// leaves y unchanged.
					y = transform.localPosition.y + ((_deltaPos.normalized.y * yr) / 15);
					y = Mathf.Clamp(y , Ymin , Ymax);
				}
				else
				{
					y = transform.localPosition.y + ((_deltaPos.normalized.x * xr) / 15);
					y = Mathf.Clamp(y , Ymin , Ymax);
				}

				transform.localPosition = new Vector3(transform.localPosition.x , y , 0);

				// Advancing _oldPos makes each step measure only the motion of this frame.
				_oldPos = _newPos;
			}
		}
	}
}
