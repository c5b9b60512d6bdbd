using UnityEngine;
using BestHTTP;
using JSONClassSerializer;



public class IWUtils{

	/// <summary>
	/// Writes obj as JSON (LitJson) to fileName, replacing the file. Missing folders are made.
	/// </summary>
	public static void WriteObjectToJson(object obj, string fileName){
		string json = LitJson.JsonMapper.ToJson(obj);
		string dir = System.IO.Path.GetDirectoryName(fileName);
		if(!string.IsNullOrEmpty(dir)) System.IO.Directory.CreateDirectory(dir);
		System.IO.File.WriteAllText(fileName, json);
	}
}
