/*
 * At Start, moves this object's renderer to the sorting layer named SortingLayer, along with its
 * particle system's renderer when it has one.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour {
	
	public string SortingLayer;

	void Start () {

		if (particleSystem) {
			particleSystem.renderer.sortingLayerName = SortingLayer;
		}
		renderer.sortingLayerName = SortingLayer;
	}
}
