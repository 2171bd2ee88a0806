using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Saved progress: named bools and ints kept in a file under the persistent data path, so the next
/// run reads them back.
/// </summary>
public class SaveMgr : MonoBehaviour {
	public static SaveMgr Instance;
	private Dictionary<string, int> data;
	private string path;

	void Awake() {
		Instance = this;
		path = Application.persistentDataPath + "/save.txt";
		data = new Dictionary<string, int>();
		if( File.Exists( path ) ) {
			//one key=value a line
			foreach( string line in File.ReadAllLines( path ) ) {
				int split = line.LastIndexOf( '=' );
				data[ line.Substring( 0, split ) ] = int.Parse( line.Substring( split + 1 ) );
			}
		}
	}

	public bool GetBool( string key, bool defaultValue ) {
		return GetInt( key, defaultValue ? 1 : 0 ) != 0;
	}

	public void SetBool( string key, bool value ) {
		SetInt( key, value ? 1 : 0 );
	}

	public int GetInt( string key, int defaultValue ) {
		int value;
		return data.TryGetValue( key, out value ) ? value : defaultValue;
	}

	public void SetInt( string key, int value ) {
		data[ key ] = value;
		Save();
	}

	public void ClearData() {
		data.Clear();
		Save();
	}

	void Save() {
		Directory.CreateDirectory( Application.persistentDataPath );
		List<string> lines = new List<string>();
		foreach( KeyValuePair<string, int> pair in data ) {
			lines.Add( pair.Key + "=" + pair.Value );
		}
		File.WriteAllLines( path, lines );
	}
}
