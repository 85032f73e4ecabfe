/*
 * Saves the editor scene as a text level file. Save looks up six named parent objects and turns
 * each of their direct children into one tagged line: name, x,y position, z rotation and x scale.
 * WriteFile then writes those lines, in order, to a .lvl file under Documents/KingLevels. Trigger
 * lines also carry extra data after a colon, taken from each trigger's component. Save must run
 * first, because it refreshes the parents and builds the list that WriteFile reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class LevelSave : MonoBehaviour {
	
	Transform StaticLevelParent;
	Transform EnvironmentParent;
	Transform ObstaclesParent;
	Transform TriggersParent;
	Transform DecorationsParent;
	Transform SpecialItemsParent;
	/// <summary>
	/// Holds one string per output line. Each Save replaces it, and WriteFile writes it out.
	/// </summary>
	List<string> _level;
	string _temp;
	
	/// <summary>
	/// Finds each parent by its exact scene object name on every save. If one is missing, Find
	/// returns null and the .transform access throws.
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
	public void Save(string filename) {
		UpdateParents();
		
		// Makes sure both KingLevels and its Autosave subfolder exist before anything is written.
		if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/KingLevels")){
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/KingLevels");
		}
		
		if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/KingLevels/Autosave")){
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/KingLevels/Autosave");
		}
		_level = new List<string>();
		
		// The first line always holds the background id, for example "[Back]3".
		_temp = "[Back]"+EditorController.BackgroundId.ToString();
		_level.Add(_temp);
		
		foreach (Transform t in StaticLevelParent)
		{
			// Example line: "[S]Rock|1.5,-2|90|1". InvariantCulture keeps "." as the decimal
			// separator in any locale, so commas and pipes stay unambiguous as field separators.
			_temp = "[S]"+t.name+"|"+StringPosition(t)+"|"+t.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture)+"|"+t.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
			_level.Add(_temp);
		}
		
		foreach (Transform t in EnvironmentParent)
		{
			_temp = "[E]"+t.name+"|"+StringPosition(t)+"|"+t.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture)+"|"+t.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
			_level.Add(_temp);
		}
		
		foreach (Transform t in ObstaclesParent)
		{
			_temp = "[O]"+t.name+"|"+StringPosition(t)+"|"+t.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture)+"|"+t.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
			_level.Add(_temp);
		}
		
		foreach (Transform t in DecorationsParent)
		{
			_temp = "[D]"+t.name+"|"+StringPosition(t)+"|"+t.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture)+"|"+t.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
			_level.Add(_temp);
		}
		
		foreach (Transform t in TriggersParent)
		{
			// Every trigger root is written with a fixed 0,0|0|1 transform. The real positions of
			// its moving parts follow the ':' that GetTriggerParameters returns.
			_temp = "[T]"+t.name+"|"+"0,0|0|1"+GetTriggerParameters(t);
			_level.Add(_temp);
		}
		
		foreach (Transform t in SpecialItemsParent)
		{
			// Special items keep only their position; rotation and scale are written as 0 and 1.
			_temp = "[SP]"+t.name+"|"+StringPosition(t)+"|0|1";
			_level.Add(_temp);
		}
		
		
		WriteFile(filename);
	}
	
	/// <summary>
	/// Picks fields by exact object name. A name that matches no case returns just ":". LeverBridge
	/// and LeverBridgeA give six fields: lever position, rotation and scale, then trigger position,
	/// rotation and scale.
	/// </summary>
	string GetTriggerParameters(Transform t)
	{
		string temp = ":";
		if (t.name == "LeverBridge" || t.name == "LeverBridgeA")
		{
			temp += StringPosition(t.GetComponent<BridgeMain>().Lever.transform);
			temp += "|";
			temp += t.GetComponent<BridgeMain>().Lever.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture);
			temp += "|";
			temp += t.GetComponent<BridgeMain>().Lever.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
			temp += "|";
			temp += StringPosition(t.GetComponent<BridgeMain>().Trigger.transform);
			temp += "|";
			temp += t.GetComponent<BridgeMain>().Trigger.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture);
			temp += "|";
			temp += t.GetComponent<BridgeMain>().Trigger.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
		}
		
		if (t.name == "PlatformHook")
		{
			temp += StringPosition(t.GetComponent<PlatformMain>().Hook.transform);
			temp += "|";
			temp += StringPosition(t.GetComponent<PlatformMain>().Platform.transform);
			temp += "|";
			temp += StringPosition(t.GetComponent<PlatformMain>().Destination.transform);
		}
		
		if (t.name == "Carpet")
		{
			temp += StringPosition(t.GetComponent<CarpetMain>().Carpet.transform);
			temp += "|";
			temp += StringPosition(t.GetComponent<CarpetMain>().Destination.transform);
		}
		
		if (t.name == "SPlatform")
		{
			temp += StringPosition(t.GetComponent<SPlatformMain>().Platform.transform);
			temp += "|";
			temp += StringPosition(t.GetComponent<SPlatformMain>().Destination.transform);
		}
		
		if (t.name == "RopeCage")
		{
			temp += StringPosition(t.GetComponent<RCMain>().Platform.transform);
			temp += "|";
			temp += StringPosition(t.GetComponent<RCMain>().Destination.transform);
		}
		return temp;
	}
	
	
	
	string StringPosition(Transform t){
		// Writes only x and y; z is dropped. A position of (2.5, -1, 0) becomes "2.5,-1".
		return t.position.x.ToString(CultureInfo.InvariantCulture)+","+t.position.y.ToString(CultureInfo.InvariantCulture);
	}
	
	void WriteFile(string filename){
		// Appends ".lvl" to the name and replaces any existing file with the same name.
		StreamWriter writer = new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/KingLevels/"+filename+".lvl");
		foreach (string line in _level){
			writer.WriteLine(line);
		}
		writer.Close();
		
	}
}
