/*
 * Makes a sub-part of a linked object editable by mouse in the level editor. A press applies the
 * tool named in EditorController.ToolSelected. With Move, the part then follows the cursor until
 * release. Erasing removes the whole linked object through Parent.
 */
using UnityEngine;

public class EditorTriggerObject : MonoBehaviour
{
	public GameObject Parent;
	private bool _clicked;
	private GameObject _camera;
	private Vector3 _mousePos, _movePos, dPos;
	
	void Start()
	{
		// Found by name, so the scene must have an object called Camera or every later click
		// throws.
		_camera = GameObject.Find("Camera");
		_clicked = false;
		
		if (GetComponent<Bridge>() != null)
		{
			Destroy(GetComponent<Bridge>());
		}
		
		if (GetComponent<LeverTrigger>() != null)
		{
			Destroy(GetComponent<LeverTrigger>());
		}
	}
	
	void OnMouseUp() {
			_clicked = false;
	}
	
	void OnMouseDown() {
		// Offset from the cursor's world point to the object, kept so that dragging does not snap
		// the object's pivot onto the cursor.
		dPos = transform.position - _camera.camera.ScreenToWorldPoint(Input.mousePosition);
		// The undo snapshot is taken before any of the four editing tools changes or removes the
		// object.
		if (EditorController.ToolSelected == "Move" || EditorController.ToolSelected == "Eraser" || EditorController.ToolSelected == "Mirror" || EditorController.ToolSelected == "Rotate") UndoController.TakeSnapshot();
		
		if (EditorController.ToolSelected == "Move") 
		{
			_clicked = true;
		}
		if (EditorController.ToolSelected == "Eraser")
		{
			Destroy(Parent);
		}
		if (EditorController.ToolSelected == "Mirror")
		{
			transform.localScale = new Vector3(transform.localScale.x*-1, 
				transform.localScale.y, 
				transform.localScale.z);
			if (gameObject.name == "Bridge")
			{
				transform.localEulerAngles = new Vector3(0, 
					0, 
					transform.localEulerAngles.z+180);
			}
		}
		if (EditorController.ToolSelected == "Rotate")
		{
			transform.eulerAngles = new Vector3(0, 
				0, 
				transform.eulerAngles.z-90);
		}
	}
	 
	void Update() {
		if (_clicked) {
			// x and y follow the cursor; z comes only from the offset taken at the press.
			_mousePos = _camera.camera.ScreenToWorldPoint(Input.mousePosition);
			_movePos = new Vector3(_mousePos.x, _mousePos.y, 0);
			transform.position = dPos + _movePos;
		}
	}
}
