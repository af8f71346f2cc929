/*
 * Loads a JSON array from a file in the project's RootData/Json folder and returns it as a typed
 * list, or null when the file is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public static class JsonUtil {
	
	public static List<T> getJsonListFromFile<T>(string file){
		string filePath = "/Game/Scripts/RootData/Json/" + file;
		if(!File.Exists(Application.dataPath + filePath))
			return null;
		string temp;
		using (StreamReader r = new StreamReader(Application.dataPath + filePath)) {
			if(r == null)
				return null;
			temp = r.ReadToEnd();
		}
		// JsonUtility cannot parse a top-level array, so the text is wrapped in an object whose
		// "list" field matches Wrapper.
		string json = "{ \"list\": " + temp + "}";
		Wrapper<T> wt = JsonUtility.FromJson<Wrapper<T>> (json);
		return wt.list;
	}

	[System.Serializable]
	private class Wrapper<T>
	{
		public List<T> list = new List<T> ();
	}
}
