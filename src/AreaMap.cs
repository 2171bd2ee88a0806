/*
 * Holds one map area: its name, image name, world size and its markers, filled through LoadData
 * and AddMarker. Marker positions are handed out divided by the map size, so they are fractions of
 * the map. The image is loaded from the Resources Maps folder on request and released by
 * UnloadMap.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreaMap {
	private string mapName;
	private string mapImageName;
	private Sprite mapImage;
	private Vector2 size;
	private List<MapMarker> markers;

	public AreaMap() {
		markers = new List<MapMarker>();
	}

	public void LoadData( string mapName, string mapImageName, Vector2 size ) {
		this.mapName = mapName;
		this.mapImageName = mapImageName;
		this.size = size;
	}

	public void AddMarker( MapMarker marker ) {
		markers.Add( marker );
	}

	public int GetNumberMarkers() {
		return markers.Count;
	}

	public MapMarker GetMarker( int index ) {
		if( index >= markers.Count )
			return null;
		else return markers[ index ];
		        
	}

	public Vector2 GetSize() {
		return size;
	}

	public Vector2 GetMarkerPos( int index ) {
		if( index >= markers.Count ) {
			return Vector2.zero;
		}
		Vector2 pos = markers[index].GetMapPosition();
		// For example, a marker at (50, 30) on a map sized (100, 60) gives (0.5, 0.5).
		pos.x = pos.x/size.x;
		pos.y = pos.y/size.y;
		return pos;
	}

	public void RefreshIcons() {
		foreach( MapMarker marker in markers ) {
			marker.CheckDiscovered();
		}
	}

	public Sprite GetMapImage() {
		mapImage = Resources.Load<Sprite>( "Maps/" + mapImageName );
		return mapImage;
	}

	public void UnloadMap() {
		if( mapImage != null ) {
			Resources.UnloadAsset( mapImage );
		}
	}
}
