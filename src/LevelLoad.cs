/*
 * Rebuilds a level from a text file. LoadLevel finds six parent objects, destroys their children,
 * then reads the file line by line. A [Back] line swaps the background. Lines tagged [S], [E],
 * [O], [T], [D] or [SP] go to Spawn, which instantiates the named prefab under the matching parent
 * and sets its position, z-rotation and x-scale. Text after a ':' holds linked values for the
 * linked object types. With IsEditor set, spawned objects gain editor components, and the parts of
 * linked objects get EditorTriggerObject.
 */
using UnityEngine;
using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Collections.Generic;

public class LevelLoad : MonoBehaviour
{
	private Transform StaticLevelParent;
	private Transform EnvironmentParent;
	private Transform ObstaclesParent;
	private Transform TriggersParent;
	private Transform DecorationsParent;
	private Transform SpecialItemsParent;
	
	private List<string> _level;
	/// <summary>
	/// When true, loaded objects get editor components and their linked parts are prepared for
	/// editing.
	/// </summary>
	public bool IsEditor;

	/// <summary>
	/// Scratch values shared by Spawn's parsing steps and overwritten on every call.
	/// </summary>
	private Vector3 _position;
	private Vector3 _rotation;
	private Vector3 _scale;

    private string[] _v2;

	/// <summary>
	/// Unity destroys objects at the end of the frame, so removing children while iterating is
	/// allowed, and the old objects still exist for the rest of this frame.
	/// </summary>
	private void DestroyLevel() {
				foreach(Transform sObj in StaticLevelParent)
				{
					Destroy(sObj.gameObject);
				}
				foreach(Transform mObj in EnvironmentParent)
				{
					Destroy(mObj.gameObject);
				}
				foreach(Transform dObj in ObstaclesParent)
				{
					Destroy(dObj.gameObject);
				}
				foreach(Transform tObj in TriggersParent)
				{
					Destroy(tObj.gameObject);
				}
				foreach(Transform oObj in DecorationsParent)
				{
					Destroy(oObj.gameObject);
				}
				foreach(Transform iObj in SpecialItemsParent)
				{
					Destroy(iObj.gameObject);
				}
		}
	
	/// <summary>
	/// Parses one line with its tag removed, in the form name|x,y|rotZ|scaleX, optionally followed
	/// by ':' and linked fields. For example Block|1.5,-2|90|-1 gives position (1.5,-2,0), euler
	/// angles (0,0,90) and scale (-1,1,1). Numbers are parsed with the invariant culture, so the
	/// decimal mark is a dot.
	/// </summary>
	private void Spawn(string par, Transform parent, string _objType, bool addEditorObject = false) {
		string[] _parts = par.Split(':');
	
		string[] _fields = _parts[0].Split('|');
		string _obj = _fields[0];
		_v2 = _fields[1].Split(',');
		_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
		_rotation = new Vector3(0,0,float.Parse(_fields[2], CultureInfo.InvariantCulture));
		_scale = new Vector3(float.Parse(_fields[3], CultureInfo.InvariantCulture),1,1);
		// The prefab path is Prefabs/<type folder>/<name>; an unknown name leaves nothing to
		// instantiate and the call throws, which LoadLevel's catch absorbs.
		GameObject obj = (GameObject)Instantiate(Resources.Load("Prefabs/" + _objType + "/" + _obj));
		obj.name = _obj;
		obj.transform.position = _position;
		obj.transform.eulerAngles = _rotation;
		obj.transform.localScale = _scale;
		obj.transform.parent = parent;
		
		// Decorations lose their 2D box collider in every scene except the one named Editor.
		if (_objType == "Decorations" && Application.loadedLevelName != "Editor")
		{
			Destroy(obj.GetComponent<BoxCollider2D>());
		}
		
		// addEditorObject is false only for [T] lines. Their parts get EditorTriggerObject below
		// instead.
		if (IsEditor == true && addEditorObject == true)
		{
			obj.AddComponent<EditorObject>();
		}
		
		// Linked fields follow the ':' and are '|'-separated; which ones are read depends on the
		// prefab name, and any other name ignores them.
		if (par.Contains(":"))
		{
			string[] _linked = _parts[1].Split('|');
		
			if (_obj == "LeverBridge" || _obj == "LeverBridgeA")
			{
				BridgeMain _bridgeScript = obj.GetComponent<BridgeMain>();
		
				// Fields 0 to 2 give LPos as x,y, then LRot and LSc; fields 3 to 5 give TPos, TRot
				// and TSc the same way. Every position gets z 0.
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_bridgeScript.LPos = _position;
				_bridgeScript.LRot = float.Parse(_linked[1], CultureInfo.InvariantCulture);
				_bridgeScript.LSc = float.Parse(_linked[2], CultureInfo.InvariantCulture);
				
				_v2 = _linked[3].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_bridgeScript.TPos = _position;
				_bridgeScript.TRot = float.Parse(_linked[4], CultureInfo.InvariantCulture);
				_bridgeScript.TSc = float.Parse(_linked[5], CultureInfo.InvariantCulture);
				
				if (IsEditor == true)
				{
					// Both parts point Parent at the whole object, so erasing either one removes
					// the complete object.
					_bridgeScript.Lever.AddComponent<EditorTriggerObject>().Parent = obj;
					_bridgeScript.Trigger.AddComponent<EditorTriggerObject>().Parent = obj;
					_bridgeScript.Trigger.AddComponent<Rigidbody2D>().isKinematic = true;
					// Runs only after every linked value above has been assigned.
					_bridgeScript.ApplySettings();
					
					obj.AddComponent<LineRenderer>().material = Resources.Load<Material>("Line");
					obj.AddComponent<LineRender>();
				}
			}
			
			if (_obj == "PlatformHook")
			{
				PlatformMain _platformScript = obj.GetComponent<PlatformMain>();
		
				// Three x,y points in order: HPos, PPos, DPos.
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_platformScript.HPos = _position;
				
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_platformScript.PPos = _position;
				
				_v2 = _linked[2].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_platformScript.DPos = _position;
				
				if (IsEditor == true)
				{
					_platformScript.Destination.AddComponent<EditorTriggerObject>().Parent = obj;
					_platformScript.Platform.AddComponent<EditorTriggerObject>().Parent = obj;
					_platformScript.Hook.AddComponent<EditorTriggerObject>().Parent = obj;
					_platformScript.ApplySettings();
					
					obj.AddComponent<LineRenderer>().material = Resources.Load<Material>("Line");
					obj.AddComponent<LineRender>();
				}
			}
			
			if (_obj == "Carpet")
			{
				CarpetMain _carpetScript = obj.GetComponent<CarpetMain>();
		
				// Two x,y points: CPos, then DPos.
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_carpetScript.CPos = _position;
				
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_carpetScript.DPos = _position;
				
				if (IsEditor == true)
				{
					_carpetScript.Destination.AddComponent<EditorTriggerObject>().Parent = obj;
					_carpetScript.Carpet.AddComponent<EditorTriggerObject>().Parent = obj;
					_carpetScript.ApplySettings();
					
					obj.AddComponent<LineRenderer>().material = Resources.Load<Material>("Line");
					obj.AddComponent<LineRender>();
				}
			}
			
			if (_obj == "SPlatform")
			{
				SPlatformMain _sPath = obj.GetComponent<SPlatformMain>();
		
				// Two x,y points: PPos, then DPos; RopeCage below reads the same layout.
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_sPath.PPos = _position;
				
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_sPath.DPos = _position;
				
				if (IsEditor == true)
				{
					_sPath.Destination.AddComponent<EditorTriggerObject>().Parent = obj;
					_sPath.Platform.AddComponent<EditorTriggerObject>().Parent = obj;
					_sPath.ApplySettings();
					
					obj.AddComponent<LineRenderer>().material = Resources.Load<Material>("Line");
					obj.AddComponent<LineRender>();
				}
			}
			
			if (_obj == "RopeCage")
			{
				RCMain _rPath = obj.GetComponent<RCMain>();
		
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_rPath.PPos = _position;
				
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_rPath.DPos = _position;
				
				if (IsEditor == true)
				{
					_rPath.Destination.AddComponent<EditorTriggerObject>().Parent = obj;
					_rPath.Platform.AddComponent<EditorTriggerObject>().Parent = obj;
					_rPath.ApplySettings();
					
					obj.AddComponent<LineRenderer>().material = Resources.Load<Material>("Line");
					obj.AddComponent<LineRender>();
				}
			}
		}
	}
	
	private void LoadBackground(string id) {
			// Any object named Background is removed first. For "[Back]3" the prefab
			// Backgrounds/Background3 is loaded, and 3 is stored in both LevelController and
			// EditorController.
			Destroy(GameObject.Find("Background"));
			GameObject obj = (GameObject)Instantiate(Resources.Load("Backgrounds/Background" + id));
			obj.name = "Background";
			LevelController.BackgroundId = int.Parse(id);
			EditorController.BackgroundId = int.Parse(id);
		}
	
	private void UpdateParents() {
			// All six named objects must exist; otherwise Find returns null and .transform throws
			// before any loading, outside LoadLevel's catch.
			StaticLevelParent = GameObject.Find("StaticLevel").transform;
			TriggersParent = GameObject.Find("Triggers").transform;
			DecorationsParent = GameObject.Find("Decorations").transform;
			ObstaclesParent = GameObject.Find("Obstacles").transform;
			EnvironmentParent = GameObject.Find("Environment").transform;
			SpecialItemsParent = GameObject.Find("SpecialItems").transform;
		}
	
	public void LoadLevel(string name) {
			// Must come before DestroyLevel, which iterates the parent fields filled here.
			UpdateParents();
			// A file named temp.lvl leaves EditorController.LoadedLevelName as it was; any other
			// file's name, without its folder, is recorded.
			if (Path.GetFileName(name) != "temp.lvl")
			{
				EditorController.LoadedLevelName = Path.GetFileName(name);
			}
			DestroyLevel();
			
			StreamReader sr = new StreamReader(name, Encoding.Default);
			using(sr)
			{
				// Any non-null start value enters the loop; it ends when ReadLine returns null at
				// end of file.
				string lstr = "t";
				while (lstr != null)
				{
					lstr = sr.ReadLine();
					if (lstr != null)
					{
						// A line that throws while parsing or spawning is skipped silently; an
						// object instantiated before the failure stays in the scene with partial
						// settings.
						try
						{
						// Tags are matched anywhere in the line and removed wherever they appear;
						// [S] does not match inside [SP], because the bracket must follow S
						// directly.
						if (lstr.Contains("[Back]"))
							{
								LoadBackground(lstr.Replace("[Back]", string.Empty));
							}
						if (lstr.Contains("[S]"))
							{
								Spawn(lstr.Replace("[S]", string.Empty), StaticLevelParent, "StaticLevel", true);
							}
						if (lstr.Contains("[E]"))
							{
								Spawn(lstr.Replace("[E]", string.Empty), EnvironmentParent, "Environment", true);
							}
						if (lstr.Contains("[O]"))
							{
								Spawn(lstr.Replace("[O]", string.Empty), ObstaclesParent, "Obstacles", true);
							}
						if (lstr.Contains("[T]"))
							{
								Spawn(lstr.Replace("[T]", string.Empty), TriggersParent, "TriggerSystems");
							}
						if (lstr.Contains("[D]"))
							{
								Spawn(lstr.Replace("[D]", string.Empty), DecorationsParent, "Decorations", true);
							}
						if (lstr.Contains("[SP]"))
							{
								Spawn(lstr.Replace("[SP]", string.Empty), SpecialItemsParent, "SpecialItems", true);
							}
						}	catch { }			
					}
				}
			}
	}
}
