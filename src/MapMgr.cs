/*
 * On Awake, parses the mapData XML into AreaMap objects keyed by name and publishes itself as the
 * static instance; GetMap looks areas up afterwards. Each child of the Maps root gives a name, an
 * image path and a size. Each of its Marker children becomes a MapMarker, whose saved flags are
 * read as it loads.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
public class MapMgr : MonoBehaviour {

	public static MapMgr Instance;
	private Dictionary<string, AreaMap> maps;
	public TextAsset mapData;
	// Use this for initialization
	void Awake () {
		//set the instance
		Instance = this;
		maps = new Dictionary<string, AreaMap>();
		XmlDocument mapFile = new XmlDocument();
		// A null resolver keeps the parser from fetching external resources that the XML refers
		// to.
		mapFile.XmlResolver = null;
		mapFile.LoadXml( mapData.text );
		//for each map
		foreach( XmlNode node in mapFile.SelectSingleNode( "Maps" ).ChildNodes ) {
			// GetNamedItem gives null for a missing attribute, so every map node needs Name,
			// ImagePath, SizeX and SizeY.
			string mapName = node.Attributes.GetNamedItem( "Name" ).InnerText;
			string mapImageName = node.Attributes.GetNamedItem( "ImagePath" ).InnerText;
			// numbers are read with a dot whatever the system's culture
			Vector2 size = new Vector2( float.Parse( node.Attributes.GetNamedItem( "SizeX" ).InnerText, CultureInfo.InvariantCulture ), float.Parse( node.Attributes.GetNamedItem( "SizeY" ).InnerText, CultureInfo.InvariantCulture ) );

			AreaMap map = new AreaMap();
			map.LoadData( mapName, mapImageName, size );

			//for each object on the map
			foreach( XmlNode markNode in node.SelectNodes( "Marker" ) ) {
				MarkerType type;
				// Any Type other than page, whether checkpoint or unknown, becomes a checkpoint.
				switch( markNode.Attributes.GetNamedItem( "Type" ).InnerText ) {
					case "checkpoint":
						type = MarkerType.kCheckpoint;
						break;
					case "page":
						type = MarkerType.kPage;
						break;
					default:
						type = MarkerType.kCheckpoint;
						break;
				}
				string objectName = markNode.Attributes.GetNamedItem( "Name" ).InnerText;
				Vector2 position = new Vector2( float.Parse( markNode.Attributes.GetNamedItem( "PosX" ).InnerText, CultureInfo.InvariantCulture ), float.Parse( markNode.Attributes.GetNamedItem( "PosY" ).InnerText, CultureInfo.InvariantCulture ) );

				MapMarker marker = new MapMarker();
				marker.LoadData( type, position, objectName );
				map.AddMarker( marker );
			}

			//add the area to the dictionary by name for easy lookup
			maps[ mapName ] = map;
		}
	}
	
	/// <summary>
	/// Returns null for an unknown name instead of throwing.
	/// </summary>
	public AreaMap GetMap (string name ) {
		AreaMap map;
		maps.TryGetValue( name, out map );
		return map;
	}
}
