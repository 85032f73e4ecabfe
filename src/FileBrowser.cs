using UnityEngine;
using System.IO;

/// <summary>
/// The editor's open and save windows. OpenFile lists the .lvl files of a folder and loads the one
/// clicked; SaveFile asks for a name and saves the level under it.
/// </summary>
public class FileBrowser : MonoBehaviour {

	private string _folder;
	private string _mode = string.Empty;
	private string _name = string.Empty;

	public void OpenFile(string folder)
	{
		_folder = folder;
		_mode = "Load";
	}

	public void SaveFile(string folder)
	{
		_folder = folder;
		_mode = "Save";
		_name = string.Empty;
	}

	void Close()
	{
		_mode = string.Empty;
		EditorController.ToolSelected = string.Empty;
	}

	void OnGUI()
	{
		if (_mode == string.Empty) return;
		GUI.matrix = GuiScaleFactor.GuiMatrix;
		GUI.Box(new Rect(440, 150, 400, 500), _mode);
		if (_mode == "Save") SaveWindow();
		else LoadWindow();
		if (GUI.Button(new Rect(740, 600, 90, 40), "Cancel")) Close();
	}

	void SaveWindow()
	{
		_name = GUI.TextField(new Rect(450, 200, 380, 40), _name);
		// An empty name saves nothing and keeps the window open.
		if (GUI.Button(new Rect(640, 600, 90, 40), "Save") && _name != string.Empty)
		{
			GameObject.Find("Camera").GetComponent<LevelSave>().Save(_name);
			Close();
		}
	}

	void LoadWindow()
	{
		string[] files = Directory.Exists(_folder) ? Directory.GetFiles(_folder, "*.lvl") : new string[0];
		System.Array.Sort(files);
		for (int i = 0; i < files.Length; i++)
		{
			string file = Path.GetFileName(files[i]);
			if (GUI.Button(new Rect(450, 200 + i * 35, 380, 30), file))
			{
				GameObject.Find("Camera").GetComponent<LevelLoad>().LoadLevel(_folder + file);
				Close();
				return;
			}
		}
	}
}
