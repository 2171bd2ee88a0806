/*
 * Describes one map marker: its type, map position and scene object name, plus discovered and
 * collected flags read from the save.
 */
using UnityEngine;

public class MapMarker {
	private MarkerType markerType;
	private string objectName;
	private bool discovered;
	private bool collected;

	private Vector2 mapPosition;
	public MapMarker() {

	}

	public void LoadData( MarkerType mType, Vector2 position, string objectName ) {
		markerType = mType;
		mapPosition = position;
		this.objectName = objectName;
		CheckDiscovered();
	}

	/// <summary>
	/// Reads the keys objectName_discovered and objectName_collected, both false by default.
	/// LoadData reads them only once, so this must be called again after those flags change.
	/// </summary>
	public void CheckDiscovered() {
		discovered = SaveMgr.Instance.GetBool( objectName + "_discovered", false );
		collected = SaveMgr.Instance.GetBool( objectName + "_collected", false );
	}
	public bool GetDiscovered() {
		return discovered;
	}
	public bool GetCollected() {
		return collected;
	}
	public MarkerType GetMarkerType() {
		return markerType;
	}
	public Vector2 GetMapPosition() {
		return mapPosition;
	}
	public string GetObjectName() {
		return objectName;
	}
}
