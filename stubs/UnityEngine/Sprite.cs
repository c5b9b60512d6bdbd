// Stand-in for Sprite (UnityEngine): a blank image of a given size; 100 pixels to a world unit.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite()
		{
			rect = new Rect(0f, 0f, 100f, 100f);
			pivot = new Vector2(50f, 50f);
			pixelsPerUnit = 100f;
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }   // in pixels from the rect's bottom-left
		public float pixelsPerUnit { get; private set; }

		// In world units, relative to the pivot.
		public Bounds bounds {
			get {
				float w = rect.width / pixelsPerUnit, h = rect.height / pixelsPerUnit;
				float cx = (rect.width * 0.5f - pivot.x) / pixelsPerUnit, cy = (rect.height * 0.5f - pivot.y) / pixelsPerUnit;
				return new Bounds(new Vector3(cx, cy, 0f), new Vector3(w, h, 0f));
			}
		}

		// pivot is normalized (0.5, 0.5 = centre), as in Unity.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			var s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.pixelsPerUnit = pixelsPerUnit > 0f ? pixelsPerUnit : 100f;
			s.name = texture ? texture.name : "";
			return s;
		}

		// Stand-in only: a blank sprite named `name`, width x height world units, pivot at the centre.
		public static Sprite Create(string name, float width = 1f, float height = 1f)
		{
			var t = new Texture2D((int)System.Math.Round(width * 100f), (int)System.Math.Round(height * 100f));
			t.name = name;
			var s = Create(t, new Rect(0f, 0f, width * 100f, height * 100f), new Vector2(0.5f, 0.5f), 100f);
			s.name = name;
			return s;
		}
	}
}
