using UnityEngine;
using BestHTTP;
using JSONClassSerializer;



public class IWUtils{

	/// <summary>
	/// The body is empty: nothing is written.
	/// </summary>
	public static void WriteObjectToJson(object m, string fileName){
		
	}
}
