/*
 * Keeps an undo stack of inactive copies of the scene object named by Init, which must run first.
 * TakeSnapshot pushes a copy; Revert swaps the live object for the newest copy and pops it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UndoController : MonoBehaviour {

	private static List<GameObject> _snapshotsList = new List<GameObject>();
	
	private static string _snapshotTarget;
	private static GameObject _snapshots;

	public static void Init(string target){
		_snapshotTarget = target;
		_snapshotsList = new List<GameObject>();
		_snapshots = new GameObject(_snapshotTarget + "_Snapshots");
	}

	public static void TakeSnapshot(){
		GameObject snap = (GameObject)GameObject.Instantiate(GameObject.Find(_snapshotTarget));
		snap.name = _snapshotTarget + _snapshotsList.Count.ToString();
		snap.transform.parent = _snapshots.transform;
		snap.SetActive(false);
		_snapshotsList.Add(snap);
	}
	
	public static void Revert(){
		if(_snapshotsList.Count != 0){
			Destroy(GameObject.Find(_snapshotTarget));
			GameObject snap = (GameObject)GameObject.Instantiate(_snapshotsList[_snapshotsList.Count-1]);
			// Renaming to the target name lets later Find calls locate this object again.
			snap.name = _snapshotTarget;
			snap.SetActive(true);
			Destroy(_snapshotsList[_snapshotsList.Count-1]);
			_snapshotsList.RemoveAt(_snapshotsList.Count-1);
		}
	}
}
