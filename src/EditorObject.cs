/*
 * Gives each placed object its editor behaviour. Start removes or freezes gameplay physics and
 * scripts. Clicks apply EditorController.ToolSelected: Eraser destroys the object, Mirror flips
 * it, and Rotate turns StaticLevel tiles 90° per click. For objects tagged Environment, Obstacles
 * or EnvironmentC, Move drags them and Rotate spins them while the button is held. Hover tinting
 * works through a flag that OnMouseOver sets and Update clears each frame.
 */
using UnityEngine;

public class EditorObject : MonoBehaviour
{
	private readonly Color _red = new Color(64,0,0);
	private readonly Color _white = new Color(255,255,255);
	private readonly Color _blue = new Color(0,0,255);
	private readonly Color _green = new Color(0,255, 0);
	
	private bool _mouseOver;
	private bool _clicked;

	private GameObject _camera;

	private Vector3 _mousePos;
	private Vector3 _movePos;
	/// <summary>
	/// Offset from the mouse's world point to the object, captured on press. Adding it back while
	/// dragging keeps the grab point under the cursor.
	/// </summary>
	private Vector3 dPos;
	
	void Start ()
	{
		_clicked = false;
		
		_camera = GameObject.Find("Camera");

		if(gameObject.name == "Saw")
		{
			Destroy(transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>());
		}
		
		if(gameObject.name == "Swing")
		{
			Destroy((transform.FindChild("Swing")).GetComponent<Rigidbody2D>());
		}
		// Kinematic bodies ignore forces, so placed objects stay where they are put.
		if(GetComponent<Rigidbody2D>() != null)GetComponent<Rigidbody2D>().isKinematic = true;
		
		if(GetComponent<BearTrap>() != null)
		{
			gameObject.AddComponent<PolygonCollider2D>();
			Destroy(GetComponent<BearTrap>());
		}
		
		if(GetComponent<Ramp>() != null)
		{
			Destroy (GetComponent<Ramp>());
		}
	}
	
	void Update ()
	{
	   if(EditorController.ToolSelected == "Eraser")
	   {
			if(GetComponent<SpriteRenderer>() != null)
		   		GetComponent<SpriteRenderer>().color = _mouseOver ? _red : _white;
	   }
		
		if(EditorController.ToolSelected == "Rotate")
	   {
		   if(GetComponent<SpriteRenderer>() != null)
		   		GetComponent<SpriteRenderer>().color = _mouseOver ? _blue : _white;
	   }
		
		if(EditorController.ToolSelected == "Move")
		{
			if(gameObject.tag == "Environment" ||  gameObject.tag == "Obstacles" || gameObject.tag == "EnvironmentC")
			 {
				if(GetComponent<SpriteRenderer>() != null){
					if(_mouseOver || _clicked)
					{
						GetComponent<SpriteRenderer>().color = _green;
					}
					else
					{
						GetComponent<SpriteRenderer>().color = _white;
					}
				}
			 }
		}
		
		// Cleared every frame, so the tint lasts only while OnMouseOver keeps setting the flag.
		_mouseOver = false;
		
		if(_clicked)
		{
			if(EditorController.ToolSelected == "Move")
			{
				if(gameObject.tag == "Environment" ||  gameObject.tag == "Obstacles" || gameObject.tag == "EnvironmentC")
				{
					_mousePos = _camera.camera.ScreenToWorldPoint(Input.mousePosition);
					_movePos = new Vector3(_mousePos.x, _mousePos.y,0);

					transform.position = dPos + _movePos;

				}
			}
			
			if(EditorController.ToolSelected == "Rotate")
			{
				if(gameObject.tag == "Environment" ||  gameObject.tag == "Obstacles" || gameObject.tag == "EnvironmentC")
				{
					// Spins by 10 degrees per unit of horizontal mouse movement, on each frame the
					// button is held.
					transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z + (Input.GetAxis("Mouse X") * 10));
				}
			}
		}
	}
	
	void OnMouseOver ()
	{
		_mouseOver = true;
	}
	

		void OnMouseUp ()
		{
				_clicked = false;
		}

		void OnMouseDown ()
		{
		// Taking the snapshot on press makes a whole drag or spin a single undo step.
		if ((EditorController.ToolSelected == "Rotate" || EditorController.ToolSelected == "Move") && (gameObject.tag == "Environment" || gameObject.tag == "Obstacles" || gameObject.tag == "EnvironmentC")) {
						UndoController.TakeSnapshot ();
				}
				
				_clicked = true;
				dPos = transform.position - _camera.camera.ScreenToWorldPoint (Input.mousePosition);
		
				if (EditorController.ToolSelected == "Eraser") {
						UndoController.TakeSnapshot ();
						Destroy (gameObject);
				}
		
				if (EditorController.ToolSelected == "Mirror") {
						UndoController.TakeSnapshot ();
						// Flips horizontally and resets the Y and Z scale to 1.
						transform.localScale = new Vector3 ( -transform.localScale.x,1,1);
				}
		
				// Grid tiles turn 90° clockwise per click instead of spinning freely.
				if (EditorController.ToolSelected == "Rotate" && transform.parent.name == "StaticLevel") {
						UndoController.TakeSnapshot ();
						transform.eulerAngles = new Vector3 (0, 0, transform.eulerAngles.z - 90);
				}
		
		}
}
