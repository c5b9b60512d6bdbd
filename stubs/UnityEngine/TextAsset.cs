// Stand-in for TextAsset (UnityEngine): a text file asset; the host sets its text, ToString returns it.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		/// Settable here so the host can make one.
		public string text { get; set; } = "";

		public override string ToString() { return text; }
	}
}
