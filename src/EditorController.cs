/*
 * Runs a tile-based level editor. Each frame, Update shows the level name and the current tool. It
 * applies scroll-wheel zoom and right-drag panning, places objects for the selected tool, moves
 * the cursor preview, looks up the six category parent transforms again, and reads keyboard
 * shortcuts. The public static ToolSelected string is shared with EditorObject, which uses it to
 * decide what a click on a placed object does. Most placement goes through SpawnEditorObject: it
 * loads a prefab from Resources by folder and name, can take an undo snapshot, parents the object
 * under its category and attaches EditorObject. Start reopens temp.lvl if that file exists and
 * starts an autosave loop.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;

public class EditorController : MonoBehaviour
{
	
		const float SWidth = 1280f;
		const float SHeight = 800f;

		/// <summary>
		/// These are null until UpdateParents first runs inside Update. From then on they are found
		/// by name again every frame.
		/// </summary>
		private Transform StaticLevelParent;
		private Transform EnvironmentParent;
		private Transform ObstaclesParent;
		private Transform TriggersParent;
		private Transform DecorationsParent;
		private Transform SpecialItemsParent;

		public SpriteRenderer Cursor;

		public static GameObject SaveDialog;
		public static GameObject LoadDialog;

		public GUIText ToolText;
		public GUIText LevelName;
		public GUIText GenerateDecorationsText;

		/// <summary>
		/// StartPos is static, so it keeps its value across scene loads. Update copies the marker's
		/// position into it, and Start writes it back onto the marker.
		/// </summary>
		public static Transform StartPosition;
		public static int BackgroundId = 0;

		/// <summary>
		/// Screen-pixel area where the cursor follows the mouse and clicks place objects. Start
		/// replaces this value with one sized from the screen.
		/// </summary>
		Rect _workingRect = new Rect (50f, 100f, 1180f, 600f);

		int rnd;

		public static string LoadedLevelName;
		public static Vector3 StartPos;

		public Sprite[] Cursors;

		/// <summary>
		/// Grid step for Brush placement. Start divides the Inspector value by 10, so an Inspector
		/// value of 6.4 gives a 0.64-unit grid.
		/// </summary>
		public float TileSize;
		public string BrushSelected;
	
		public Rect DeadZone;

		public static string ToolSelected;

		bool GenerateDecorations = true;
	
		/// <summary>
		/// _canPlaceHere works as a per-check flag: the occupancy checks clear it, and it is set
		/// back to true right after each use.
		/// </summary>
		Vector3 _spawnPosition;
		Vector3 _clickPosition;
		bool _canPlaceHere;
		GameObject _spawnedObject;
	
		public bool MouseOverUi;

		
		/// <summary>
		/// Waits 60 seconds, saves to a name built from the month, day, hour and minute, then
		/// starts a fresh copy of itself. The result is a save roughly every minute for as long as
		/// this component runs.
		/// </summary>
		IEnumerator AutoSave ()
		{
				yield return new WaitForSeconds (60);
				string path = "Autosave/autosave_" + DateTime.Now.ToString ("MMM_d-HH_mm");
				GetComponent<LevelSave> ().Save (path);
				Debug.Log ("Saved");
				StartCoroutine (AutoSave ());
		}
	
		/// <summary>
		/// GetKeyDown fires only on the frame a key is pressed, so holding a key acts once. Z steps
		/// back through UndoController; A flips the decoration generator and its label.
		/// </summary>
		void CheckButtons ()
		{
				if (Input.GetKeyDown (KeyCode.Z)) {
						UndoController.Revert ();
						Debug.Log ("Reverted");
				}
				if (Input.GetKeyDown (KeyCode.Q)) {
						ToolSelected = "Mirror";
				}
				if (Input.GetKeyDown (KeyCode.D)) {
						ToolSelected = "Eraser";
				}
				if (Input.GetKeyDown (KeyCode.M)) {
						ToolSelected = "Move";
				}
				if (Input.GetKeyDown (KeyCode.R)) {
						ToolSelected = "Rotate";
				}
				if (Input.GetKeyDown (KeyCode.A)) {
						if (GenerateDecorations) {
								GenerateDecorations = false;
								GenerateDecorationsText.text = "Decorations Generator: Off";
						} else {
								GenerateDecorations = true;
								GenerateDecorationsText.text = "Decorations Generator: On";
						}
				}
		}
	
		/// <summary>
		/// Writes the current level to the temporary save before switching scenes. Static fields
		/// such as StartPos and LoadedLevelName keep their values through the scene change.
		/// </summary>
		public void TestPlay ()
		{
				GetComponent<LevelSave> ().Save ("temp");
				Application.LoadLevel ("EditorPlay");
		}

		/// <summary>
		/// Object.Destroy is deferred to the end of the frame, so the placed objects still exist
		/// when Save runs just after DestroyLevel. The reload then rebuilds them from temp.lvl.
		/// </summary>
		public void ChangeBackground ()
		{
				DestroyLevel ();
				Destroy (GameObject.Find ("Background"));
				GetComponent<LevelSave> ().Save ("temp");
				GetComponent<LevelLoad> ().LoadLevel (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal) + "/KingLevels/temp.lvl");
		}
	
		void Start ()
		{
				UndoController.Init ("Level");
				// Worked example at 1280x800: x = 0.0390625 × 1280 = 50, y = 0.125 × 800 = 100,
				// width = 1280 − 100 = 1180, height = 800 − 200 = 600. This matches the field
				// initializer, and the same margins scale with other resolutions.
				_workingRect = new Rect (0.0390625f * Screen.width, 0.125f * Screen.height, Screen.width - 0.078125f * Screen.width, Screen.height - 0.25f * Screen.height);
				StartPosition = GameObject.Find ("StartPosition").transform;
		
				SaveDialog = GameObject.Find ("SaveDialog");
				LoadDialog = GameObject.Find ("LoadDialog");
		
				MouseOverUi = false;
		
				_canPlaceHere = true;
		
				ToolSelected = string.Empty;
		
				// Start runs once per component, so this division happens once per scene load.
				TileSize /= 10;

				// This is the same file ChangeBackground reloads from; it is written by
				// Save("temp") there and in TestPlay.
				if (System.IO.File.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/KingLevels/temp.lvl"))
					GetComponent<LevelLoad>().LoadLevel(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/KingLevels/temp.lvl");

				if (LoadedLevelName == null)
					LoadedLevelName = "temp.lvl";

				StartCoroutine (AutoSave ());
	
				// Runs last in Start, so the static StartPos carried from an earlier scene is
				// where the marker ends up. On the very first run it is the zero vector.
				StartPosition.position = StartPos;
		}
	
	void Update ()
	{
			LevelName.text = LoadedLevelName;

			ToolText.text = ToolSelected + " (" + BrushSelected + ")";
				// UpdateParents runs after MouseClickCheck, so any placement in a frame uses the
				// parents found in the previous frame.
				ZoomCheck ();
				CameraPosCheck ();
				MouseClickCheck ();
				UpdateCursor ();
		UpdateParents();
				CheckButtons ();

		// Copied every frame so the latest marker position survives a scene change.
		StartPos = StartPosition.position;
	}
	
	/// <summary>
	/// When the mouse is outside _workingRect, nothing here runs, so the cursor keeps its last
	/// sprite and position.
	/// </summary>
	void UpdateCursor ()
	{
		if(_workingRect.Contains(Input.mousePosition))
		{
			switch (ToolSelected) {
			
			case "Brush":
				_clickPosition = camera.ScreenToWorldPoint (Input.mousePosition);
				// Snaps to the nearest grid point. With TileSize 0.64 and x = 1.0: 1.0 / 0.64 =
				// 1.5625, which rounds to 2, giving x = 1.28.
				_spawnPosition = new Vector3 (Mathf.RoundToInt (_clickPosition.x / TileSize) * TileSize, Mathf.RoundToInt (_clickPosition.y / TileSize) * TileSize, 0);
				Cursor.transform.position = _spawnPosition;
				// Shows Cursors[1] when any StaticLevel child lies within 0.001 of the snapped
				// cell, otherwise Cursors[0]. This preview ignores the Water/Acid exceptions that
				// MouseClickCheck applies.
				foreach (Transform staticLevel in GameObject.Find("StaticLevel").transform)
				{
					if(Vector3.Distance(staticLevel.position,_spawnPosition) < 0.001f)
					{
						_canPlaceHere = false;
					}
				}
				Cursor.sprite = _canPlaceHere ? Cursors[0] : Cursors[1];
				_canPlaceHere = true;
				break;
				
			case "ObstacleBrush":
				_clickPosition = camera.ScreenToWorldPoint (Input.mousePosition);
				_spawnPosition = new Vector3 (_clickPosition.x,_clickPosition.y, 0);
				Cursor.transform.position = _spawnPosition;
				// Free-position brushes show a preview sprite loaded from Resources/Cursors under
				// the brush name, and it is loaded again every frame.
				Cursor.sprite = Resources.Load<Sprite>("Cursors/" + BrushSelected);
				break;
				
			case"EnvironmentBrush":
				_clickPosition = camera.ScreenToWorldPoint (Input.mousePosition);
				_spawnPosition = new Vector3 (_clickPosition.x,_clickPosition.y, 0);
				Cursor.transform.position = _spawnPosition;
				Cursor.sprite = Resources.Load<Sprite>("Cursors/" + BrushSelected);
				break;
				
			case"DecorationBrush":
				_clickPosition = camera.ScreenToWorldPoint (Input.mousePosition);
				_spawnPosition = new Vector3 (_clickPosition.x,_clickPosition.y, 0);
				Cursor.transform.position = _spawnPosition;
				Cursor.sprite = Resources.Load<Sprite>("Cursors/" + BrushSelected);
				break;
				
			// Every other tool, including an empty one, hides the preview sprite.
			default:
				Cursor.sprite = null;
				break;
			}
		}
	}
	
	/// <summary>
	/// GetMouseButton is true on every frame the button is held, so the Brush branch paints tiles
	/// continuously while the mouse is dragged. The second block uses GetMouseButtonDown and places
	/// one object per click for the other brushes.
	/// </summary>
	void MouseClickCheck ()
	{
		if (Input.GetMouseButton (0) && ToolSelected == "Brush" && _workingRect.Contains(Input.mousePosition)) {
			_clickPosition = camera.ScreenToWorldPoint (Input.mousePosition);
			_spawnPosition = new Vector3 (Mathf.RoundToInt (_clickPosition.x / TileSize) * TileSize, Mathf.RoundToInt (_clickPosition.y / TileSize) * TileSize, 0);

			//Checks if there is already an object on that spot
						foreach (Transform child in StaticLevelParent.Cast<Transform>().Where(child => Vector3.Distance (child.position, _spawnPosition) < 0.01f )) {
				// Any tile in the cell whose name contains neither Water nor Acid blocks every
				// brush. Liquid tiles do not block at this step.
				if (!child.name.Contains ("Water") && !child.name.Contains ("Acid")) {
					_canPlaceHere = false;
				}
			}

			// A liquid brush is also blocked by a liquid already in the cell. So a cell can take
			// one liquid and then one solid tile, but nothing goes onto a cell once a solid tile
			// is there.
			if (BrushSelected.Contains ("Water") || BrushSelected.Contains ("Acid")) {
				foreach (Transform child in StaticLevelParent .Cast<Transform>().Where(child => Vector3.Distance (child.position, _spawnPosition) < 0.01f )) {
					if (child.name.Contains ("Water") || child.name.Contains ("Acid")) {
						_canPlaceHere = false;
					}
				}
			}

			if (_canPlaceHere) {
				switch (BrushSelected) {

				case "Wall":
					// The integer Random.Range excludes its upper bound, so this picks Wall_1 or
					// Wall_2. The Water and Acid cases below pick the same way.
					SpawnEditorObject (_spawnPosition, "Prefabs/StaticLevel/", "Wall_" + ((UnityEngine.Random.Range (1, 3)).ToString ()), StaticLevelParent, true);
					break;

				case "Water":
					SpawnEditorObject (_spawnPosition, "Prefabs/StaticLevel/", "Water_" + ((UnityEngine.Random.Range (1, 3)).ToString ()), StaticLevelParent, true);
					break;

				case "Acid":
					SpawnEditorObject (_spawnPosition, "Prefabs/StaticLevel/", "Acid_" + ((UnityEngine.Random.Range (1, 3)).ToString ()), StaticLevelParent, true);
					break;

				// The tile's own snapshot is the only one taken for this click. The decorations
				// spawned after it pass false, so they add no undo steps of their own.
				case "Floor_1":
					int rnd = UnityEngine.Random.Range (0, 2);
					switch (rnd) {
					case 0:

						SpawnEditorObject (_spawnPosition, "Prefabs/StaticLevel/", "Floor_1", StaticLevelParent, true);
						break;

					case 1:
						SpawnEditorObject (_spawnPosition, "Prefabs/StaticLevel/", "Floor_1a", StaticLevelParent, true);
						break;
					}

					if (GenerateDecorations) {
						RandomDecoration (_spawnPosition);
						RandomFrontDecoration (_spawnPosition);
					}

					// Range(0, 5) hits case 0 one time in five, placing Dec_floor03 0.4 units
					// above the tile.
					rnd = UnityEngine.Random.Range (0, 5);
					switch (rnd) {
					case 0:
						SpawnEditorObject (_spawnPosition + new Vector3 (0, 0.4f, 0), "Prefabs/Decorations/", "Dec_floor03", DecorationsParent, false);
						break;
					}

					break;

				// Does the same steps as SpawnEditorObject with a snapshot, for any other brush
				// name. For example, a brush named Spikes would load Prefabs/StaticLevel/Spikes.
				default:
					UndoController.TakeSnapshot ();
					_spawnedObject = Instantiate (Resources.Load ("Prefabs/StaticLevel/" + BrushSelected), _spawnPosition, transform.rotation) as GameObject;
					_spawnedObject.name = BrushSelected;
					_spawnedObject.transform.parent = StaticLevelParent;
					_spawnedObject.AddComponent<EditorObject> ();
					break;
				}
			}
			_canPlaceHere = true;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			switch(ToolSelected)
			{
			case "EnvironmentBrush":

				if(_workingRect.Contains(Input.mousePosition))
				{
					_clickPosition = camera.ScreenToWorldPoint(Input.mousePosition);
					SpawnEditorObject (new Vector3(_clickPosition.x,_clickPosition.y,0),"Prefabs/Environment/", BrushSelected, EnvironmentParent, true);
				}
				break;
				
			case"TriggerBrush":

				if(_workingRect.Contains(Input.mousePosition))
				{
					UndoController.TakeSnapshot();
					_clickPosition = camera.ScreenToWorldPoint(Input.mousePosition);
					_spawnPosition = new Vector3 (_clickPosition.x,_clickPosition.y,0);
					// Trigger systems are instantiated inline and get no EditorObject component.
					// They are set up by the ApplySettings message instead.
					_spawnedObject = Instantiate (Resources.Load ("Prefabs/TriggerSystems/" + BrushSelected), _spawnPosition, transform.rotation) as GameObject;
					_spawnedObject.name = BrushSelected;
					_spawnedObject.transform.parent = TriggersParent;
					_spawnedObject.SendMessage("ApplySettings");
						// For multi-part systems, line renderer components are added to the root.
						// Each sub-object the editor handles gets an EditorTriggerObject whose
						// Parent points back at the root.
						if (BrushSelected == "LeverBridge" || BrushSelected == "LeverBridgeA")
						{
						_spawnedObject.AddComponent<LineRenderer>();
						_spawnedObject.AddComponent<LineRender>();
							_spawnedObject.GetComponent<BridgeMain>().Trigger.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
							// A kinematic body is not moved by physics forces.
							_spawnedObject.GetComponent<BridgeMain>().Trigger.AddComponent<Rigidbody2D>().isKinematic = true;
							_spawnedObject.GetComponent<BridgeMain>().Lever.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
						}
						if(BrushSelected == "PlatformHook")
						{
						_spawnedObject.AddComponent<LineRenderer>();
						_spawnedObject.AddComponent<LineRender>();
							_spawnedObject.GetComponent<PlatformMain>().Destination.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
							_spawnedObject.GetComponent<PlatformMain>().Platform.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
							_spawnedObject.GetComponent<PlatformMain>().Hook.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
						}
						if(BrushSelected == "Carpet")
						{
						_spawnedObject.AddComponent<LineRenderer>();
						_spawnedObject.AddComponent<LineRender>();
							_spawnedObject.GetComponent<CarpetMain>().Carpet.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
							_spawnedObject.GetComponent<CarpetMain>().Destination.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
						}
						if(BrushSelected == "SPlatform")
						{
						_spawnedObject.AddComponent<LineRenderer>();
						_spawnedObject.AddComponent<LineRender>();
							_spawnedObject.GetComponent<SPlatformMain>().Platform.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
							_spawnedObject.GetComponent<SPlatformMain>().Destination.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
						}
						if(BrushSelected == "RopeCage")
						{
						_spawnedObject.AddComponent<LineRenderer>();
						_spawnedObject.AddComponent<LineRender>();
							_spawnedObject.GetComponent<RCMain>().Platform.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
							_spawnedObject.GetComponent<RCMain>().Destination.AddComponent<EditorTriggerObject>().Parent = _spawnedObject;
					}
				}
				break;
				
			case"ObstacleBrush":

				if(_workingRect.Contains(Input.mousePosition))
				{
					_clickPosition = camera.ScreenToWorldPoint(Input.mousePosition);
					SpawnEditorObject (new Vector3(_clickPosition.x,_clickPosition.y,0),"Prefabs/Obstacles/", BrushSelected, ObstaclesParent, true);
				}
				break;
				
			case "DecorationBrush":

				if(_workingRect.Contains(Input.mousePosition))
				{
					_clickPosition = camera.ScreenToWorldPoint(Input.mousePosition);
					SpawnEditorObject (new Vector3(_clickPosition.x,_clickPosition.y,0),"Prefabs/Decorations/", BrushSelected, DecorationsParent, true);
				}
				break;
				
			case "SpecialItemBrush":

				if(_workingRect.Contains(Input.mousePosition))
				{
					_clickPosition = camera.ScreenToWorldPoint(Input.mousePosition);
					SpawnEditorObject (new Vector3(_clickPosition.x,_clickPosition.y,0),"Prefabs/SpecialItems/", BrushSelected, SpecialItemsParent, true);
				}
				break;

			// Moves the existing start marker rather than spawning a new one, taking a snapshot
			// first.
			case "StartPos":

				if(_workingRect.Contains(Input.mousePosition))
				{
					UndoController.TakeSnapshot();
					_clickPosition = camera.ScreenToWorldPoint(Input.mousePosition);
					_spawnPosition = new Vector3 (_clickPosition.x,_clickPosition.y,0);
				StartPosition.position = _spawnPosition;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Range(0, 16) returns 0 to 15, and only cases 1 to 6 spawn anything, so 6 of 16 floor tiles
	/// get props. Offsets such as 0.85 and 1.57 stack barrels and crates above the tile.
	/// </summary>
	void RandomDecoration(Vector3 pos)
	{
		switch (UnityEngine.Random.Range(0,16))
		{
		case 1:
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.25f,0.25f),0.85f,0),"Prefabs/Decorations/", "Dec_barrel01", DecorationsParent, false);
			break;

		case 2:
			SpawnEditorObject(pos + new Vector3(-0.27f,0.85f,0),"Prefabs/Decorations/", "Dec_barrel01", DecorationsParent, false);
			SpawnEditorObject(pos + new Vector3(0.32f,0.85f,0),"Prefabs/Decorations/", "Dec_barrel01", DecorationsParent, false);
			break;

		case 3:
			SpawnEditorObject(pos + new Vector3(-0.27f,0.85f,0),"Prefabs/Decorations/", "Dec_barrel01", DecorationsParent, false);
			SpawnEditorObject(pos + new Vector3(0.32f,0.85f,0),"Prefabs/Decorations/", "Dec_barrel01", DecorationsParent, false);
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.25f,0.25f),1.57f,0),"Prefabs/Decorations/", "Dec_barrel01", DecorationsParent, false);
			break;

		case 4:
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.14f,0.14f),0.8f,0),"Prefabs/Decorations/", "Dec_crate01", DecorationsParent, false);
			break;

		case 5:
			SpawnEditorObject(pos + new Vector3(0f,0.8f,0),"Prefabs/Decorations/", "Dec_crate02", DecorationsParent, false);
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.1f,0.1f),1.45f,0),"Prefabs/Decorations/", "Dec_barrel01", DecorationsParent, false);
			break;

		case 6:
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.14f,0.14f),0.8f,0),"Prefabs/Decorations/", "Dec_crate01", DecorationsParent, false);
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.14f,0.14f),1.4f,0),"Prefabs/Decorations/", "Dec_crate02", DecorationsParent, false);
			break;
		}
	}

	/// <summary>
	/// Range(0, 8) gives 3 spawning cases out of 8. The fence cases then add a plant 3 times in 6,
	/// and the floor case adds one 3 times in 10. Negative y offsets place these just below the
	/// tile's centre.
	/// </summary>
	void RandomFrontDecoration(Vector3 pos)
	{
		switch (UnityEngine.Random.Range(0,8))
		{
		case 1:
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.3f,0.3f),-0.32f,0),"Prefabs/Decorations/", "Dec_fence01", DecorationsParent, false);
			switch (UnityEngine.Random.Range(0,6))
			{
			case 1:
				SpawnEditorObject(pos + new Vector3(0,-0.3f,0),"Prefabs/Decorations/", "Dec_plant01", DecorationsParent, false);
				break;

			case 2:
				SpawnEditorObject(pos + new Vector3(0,-0.1f,0),"Prefabs/Decorations/", "Dec_plant02", DecorationsParent, false);
				break;

			case 3:
				SpawnEditorObject(pos + new Vector3(0,-0.3f,0),"Prefabs/Decorations/", "Dec_plant03", DecorationsParent, false);
				break;
			}
			break;

		case 2:
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.3f,0.3f),-0.32f,0),"Prefabs/Decorations/", "Dec_fence02", DecorationsParent, false);
			switch (UnityEngine.Random.Range(0,6))
			{
			case 1:
				SpawnEditorObject(pos + new Vector3(0,-0.3f,0),"Prefabs/Decorations/", "Dec_plant01", DecorationsParent, false);
				break;
				
			case 2:
				SpawnEditorObject(pos + new Vector3(0,-0.1f,0),"Prefabs/Decorations/", "Dec_plant02", DecorationsParent, false);
				break;
				
			case 3:
				SpawnEditorObject(pos + new Vector3(0,-0.3f,0),"Prefabs/Decorations/", "Dec_plant03", DecorationsParent, false);
				break;
			}
			break;

		case 3:
			SpawnEditorObject(pos + new Vector3(0,-0.12f,0),"Prefabs/Decorations/", "Dec_floor02", DecorationsParent, false);
			SpawnEditorObject(pos + new Vector3(UnityEngine.Random.Range(-0.1f,0.1f),-0.22f,0),"Prefabs/Decorations/", "Dec_floor01", DecorationsParent, false);
			switch (UnityEngine.Random.Range(0,10))
			{
			case 1:
				SpawnEditorObject(pos + new Vector3(0,-0.3f,0),"Prefabs/Decorations/", "Dec_plant01", DecorationsParent, false);
				break;
				
			case 2:
				SpawnEditorObject(pos + new Vector3(0,-0.1f,0),"Prefabs/Decorations/", "Dec_plant02", DecorationsParent, false);
				break;
				
			case 3:
				SpawnEditorObject(pos + new Vector3(0,-0.3f,0),"Prefabs/Decorations/", "Dec_plant03", DecorationsParent, false);
				break;
			}
			break;
		}



	}

		/// <summary>
		/// Callers pass false for automatically generated decorations so they don't each add an
		/// undo step. The name is set without Unity's "(Clone)" suffix, because later checks
		/// compare and search these names.
		/// </summary>
		private void SpawnEditorObject (Vector3 position, string folderPath, string name, Transform parent, bool snapshot)
		{
				if (snapshot) {
						UndoController.TakeSnapshot ();
				}

				_spawnedObject = Instantiate (Resources.Load (folderPath + name), position, transform.rotation) as GameObject;
				_spawnedObject.name = name;
				_spawnedObject.transform.parent = parent;
				_spawnedObject.AddComponent<EditorObject> ();
		}

	/// <summary>
	/// Scrolling up gives a positive axis value, so it shrinks orthographicSize and zooms in. Zoom
	/// is ignored while the Save or Load tool is selected.
	/// </summary>
	void ZoomCheck ()
		{
		if (ToolSelected != "Save" && ToolSelected != "Load") {
						camera.orthographicSize -= Input.GetAxis ("Mouse ScrollWheel");
				}
		}

		/// <summary>
		/// Pan speed is half the orthographic size, so a drag covers a similar share of the screen
		/// at any zoom. At size 5 the speed is 2.5, and a Mouse X of 1 moves the camera 0.5 units.
		/// Z stays at −10 so the camera remains in front of objects placed at z = 0.
		/// </summary>
		void CameraPosCheck ()
	{
				float Speed = camera.orthographicSize / 2.0f;


		if (Input.GetMouseButton(1)) {
					       
			transform.position = new Vector3 (transform.position.x - Input.GetAxis ("Mouse X") / 5 * Speed, transform.position.y - Input.GetAxis ("Mouse Y") / 5 * Speed, -10f);
		}
	}


		/// <summary>
		/// Removes every child of the six category parents and keeps the parents themselves.
		/// Because Destroy is deferred, removing children while looping over them does not disturb
		/// the loop.
		/// </summary>
		public void DestroyLevel ()
		{
				foreach (Transform child in StaticLevelParent) {
						Destroy (child.gameObject);
				}

				foreach (Transform child in EnvironmentParent) {
						Destroy (child.gameObject);
				}

				foreach (Transform child in ObstaclesParent) {
						Destroy (child.gameObject);
				}

				foreach (Transform child in TriggersParent) {
						Destroy (child.gameObject);
				}

				foreach (Transform child in DecorationsParent) {
						Destroy (child.gameObject);
				}

				foreach (Transform child in SpecialItemsParent) {
						Destroy (child.gameObject);
				}
		}

	/// <summary>
	/// GameObject.Find returns null for a missing name, so reading .transform throws if any of
	/// these six objects is absent.
	/// </summary>
	void UpdateParents()
	{
		StaticLevelParent = GameObject.Find("StaticLevel").transform;
		TriggersParent = GameObject.Find("Triggers").transform;
		DecorationsParent = GameObject.Find("Decorations").transform;
		ObstaclesParent = GameObject.Find("Obstacles").transform;
		EnvironmentParent = GameObject.Find("Environment").transform;
		SpecialItemsParent = GameObject.Find("SpecialItems").transform;
	}
}
