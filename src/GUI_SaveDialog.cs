/*
 * Opens the inherited browser's save view on the Documents/KingLevels folder.
 */
using UnityEngine;
using System;

public class GUI_SaveDialog : FileBrowser {
    
    private string _filename = string.Empty;
	
	public void ShowSaveDialog()
	{
		SaveFile(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"/KingLevels/");
	}
}
