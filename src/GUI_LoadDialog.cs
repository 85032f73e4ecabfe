/*
 * Opens the inherited browser's open view on the Documents/KingLevels folder.
 */
using UnityEngine;
using System;

public class GUI_LoadDialog : FileBrowser {
    
    private string _filename = string.Empty;
	
	public void ShowLoadDialog()
	{
		OpenFile(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"/KingLevels/");
	}
}
