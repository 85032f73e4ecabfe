/*
 * Builds a level from a text resource. LoadLevel reads Levels/LevelName, sets the background from
 * a [Back] line and hands each line tagged [S], [E], [O], [T] or [D] to Spawn with the matching
 * parent and prefab folder. Spawn instantiates the prefab and, when a ':' section is present,
 * copies extra offsets into the prefab's settings component. That component's Start applies them
 * later. UpdateParents must run before any spawning. LoadBackground stores the background id in
 * static fields for the sprite scripts to read.
 */
using UnityEngine;
using System.Globalization;

public class LevelLoader : MonoBehaviour {
	
	private Transform _staticLevelParent;
	private Transform _environmentParent;
	private Transform _obstaclesParent;
	private Transform _triggersParent;
	private Transform _decorationsParent;
	private string[] _level;
	public string LevelName;

	/// <summary>
	/// _v2 and the three vectors below are scratch values overwritten by every parse in Spawn;
	/// nothing depends on them between calls.
	/// </summary>
	private string[] _v2;

	private Vector3 _position;
	private Vector3 _rotation;
	private Vector3 _scale;
	
	void Start () {
		LoadLevel();
	}

	/// <summary>
	/// Parses "Name|x,y|rotZ|scaleX" with optional ":linked" fields. For example,
	/// "Carpet|2,-1.5|0|1:0.5,0|3,0" gives Carpet at (2,-1.5,0), z rotation 0 and scale (1,1,1),
	/// then CPos (0.5,0,0) and DPos (3,0,0). Numbers use the invariant culture, so '.' is the
	/// decimal point on any device locale. A missing field or a bad number throws.
	/// </summary>
	private void Spawn(string par, Transform parent, string _objType, bool addEditorObject) {
		string[] _parts, _fields;
		_parts = par.Split(':');

		// _fields holds name, "x,y", rotZ and scaleX in that order; anything after the ':' stays
		// in _parts[1].
		_fields = _parts[0].Split('|');
		string _name = _fields[0];
		_v2 = _fields[1].Split(',');
		
		_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture), float.Parse(_v2[1], CultureInfo.InvariantCulture), 0);
		_rotation = new Vector3(0,0,float.Parse(_fields[2], CultureInfo.InvariantCulture));
		_scale = new Vector3(float.Parse(_fields[3], CultureInfo.InvariantCulture), 1, 1);
		
		// The name must match a prefab under Resources/Prefabs/<folder>/.
		GameObject obj = (GameObject)Instantiate(Resources.Load("Prefabs/" + _objType + "/" + _name));
		// Renaming drops the "(Clone)" suffix that Instantiate adds.
		obj.name = _name;
		obj.transform.position = _position;
		obj.transform.eulerAngles = _rotation;
		obj.transform.localScale = _scale;
		// Parenting after the world values are set keeps them, because assigning parent preserves
		// the world transform.
		obj.transform.parent = parent;

		if (_objType == "Decorations" && Application.loadedLevelName != "Editor") Destroy(obj.GetComponent<BoxCollider2D>());
		// Set additional things
		if (par.Contains(":"))
		{
			// Only a record containing ':' reaches here. The linked fields are split on '|' and
			// read according to the prefab name, and names not listed below ignore them.
			string[] _linked = _parts[1].Split('|');
			// The layout is "lx,ly|leverRotZ|leverScaleX|tx,ty|triggerRotZ|triggerScaleX".
			if (_name == "LeverBridge" || _name == "LeverBridgeA")
			{
				BridgeMain _tb = obj.GetComponent<BridgeMain>();
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_tb.LPos = _position;
				_tb.LRot = float.Parse(_linked[1], CultureInfo.InvariantCulture);
				_tb.LSc = float.Parse(_linked[2], CultureInfo.InvariantCulture);
				_v2 = _linked[3].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_tb.TPos = _position;
				_tb.TRot = float.Parse(_linked[4], CultureInfo.InvariantCulture);
				_tb.TSc = float.Parse(_linked[5], CultureInfo.InvariantCulture);
			}
			
			// The layout is "hookX,hookY|platformX,platformY|destX,destY".
			if (_name == "PlatformHook")
			{
				PlatformMain _hp = obj.GetComponent<PlatformMain>();
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_hp.HPos = _position;
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_hp.PPos = _position;
				_v2 = _linked[2].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_hp.DPos = _position;
			}
			
			// The layout is "carpetX,carpetY|destX,destY".
			if (_name == "Carpet")
			{
				CarpetMain _carpetScript = obj.GetComponent<CarpetMain>();
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_carpetScript.CPos = _position;
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_carpetScript.DPos = _position;
			}
			
			// SPlatform and RopeCage both use "platformX,platformY|destX,destY".
			if (_name == "SPlatform")
			{
				SPlatformMain _sp = obj.GetComponent<SPlatformMain>();
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_sp.PPos = _position;
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_sp.DPos = _position;
			}
			
			if (_name == "RopeCage")
			{
				RCMain _rc = obj.GetComponent<RCMain>();
				_v2 = _linked[0].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_rc.PPos = _position;
				_v2 = _linked[1].Split(',');
				_position = new Vector3(float.Parse(_v2[0], CultureInfo.InvariantCulture),float.Parse(_v2[1], CultureInfo.InvariantCulture),0);
				_rc.DPos = _position;
			}
		}
	}

	/// <summary>
	/// Trim removes any '\r' left by CRLF line ends before the path is built, and int.Parse accepts
	/// surrounding white space on its own. The id goes to both controllers' static BackgroundId,
	/// which SpriteInit and SpriteAnimatorInit read in their Start.
	/// </summary>
	private void LoadBackground(string id)
	{
		GameObject _back = (GameObject)Instantiate(Resources.Load("Backgrounds/Background" + id.Trim()));
		_back.name = "Background";
		LevelController.BackgroundId = int.Parse(id);
		EditorController.BackgroundId = int.Parse(id);
	}

	/// <summary>
	/// Each parent is found by name, so the scene must hold active objects named StaticLevel,
	/// Triggers, Decorations, Obstacles and Environment; otherwise reading .transform fails.
	/// </summary>
	private void UpdateParents()
	{
		_staticLevelParent = GameObject.Find("StaticLevel").transform;
		_triggersParent = GameObject.Find("Triggers").transform;
		_decorationsParent = GameObject.Find("Decorations").transform;
		_obstaclesParent = GameObject.Find("Obstacles").transform;
		_environmentParent = GameObject.Find("Environment").transform;
	}

	public void LoadLevel()
	{
		UpdateParents();
		TextAsset mainText = (TextAsset)Resources.Load("Levels/" + LevelName);
		// Splitting on the '\n' character leaves any '\r' on each line, and the Trim calls below
		// remove it.
		_level = mainText.text.Split("\n"[0]);
		// Each tag is tested with Contains, anywhere in the line and independently of the others.
		// Lines without a tag are skipped, and objects are created in file order.
		foreach (string _idLine in _level)
		{
			if (_idLine.Contains("[Back]"))
			{
				LoadBackground(_idLine.Replace("[Back]",string.Empty));
			}			
			if (_idLine.Contains("[S]"))
			{
				Spawn(_idLine.Replace("[S]",string.Empty).Trim(),_staticLevelParent, "StaticLevel", true);
			}

			if (_idLine.Contains("[E]"))
			{
				Spawn(_idLine.Replace("[E]",string.Empty).Trim(),_environmentParent, "Environment", true);
			}

			if (_idLine.Contains("[O]"))
			{
				Spawn(_idLine.Replace("[O]",string.Empty).Trim(),_obstaclesParent, "Obstacles", true);
			}

			if (_idLine.Contains("[T]"))
			{
				Spawn(_idLine.Replace("[T]",string.Empty).Trim(),_triggersParent, "TriggerSystems", false);
			}

			if (_idLine.Contains("[D]"))
			{
				Spawn(_idLine.Replace("[D]",string.Empty).Trim(),_decorationsParent, "Decorations", true);
			}
		}
	}
}
