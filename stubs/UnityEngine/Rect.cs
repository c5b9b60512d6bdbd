// Stand-in for Rect (UnityEngine): an axis-aligned rectangle (x, y, width, height).
using System.Globalization;

namespace UnityEngine
{
	public struct Rect
	{
		float m_X, m_Y, m_W, m_H;

		public Rect(float x, float y, float width, float height) { m_X = x; m_Y = y; m_W = width; m_H = height; }

		public float x { get { return m_X; } set { m_X = value; } }
		public float y { get { return m_Y; } set { m_Y = value; } }
		public float width { get { return m_W; } set { m_W = value; } }
		public float height { get { return m_H; } set { m_H = value; } }
		public float xMin { get { return m_X; } set { float r = xMax; m_X = value; m_W = r - m_X; } }
		public float yMin { get { return m_Y; } set { float t = yMax; m_Y = value; m_H = t - m_Y; } }
		public float xMax { get { return m_X + m_W; } set { m_W = value - m_X; } }
		public float yMax { get { return m_Y + m_H; } set { m_H = value - m_Y; } }
		public Vector2 center { get { return new Vector2(m_X + m_W / 2f, m_Y + m_H / 2f); } }

		public bool Contains(Vector2 p) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }
		public bool Contains(Vector3 p) { return Contains((Vector2)p); }

		public override string ToString()
		{
			CultureInfo c = CultureInfo.InvariantCulture;
			return "(x:" + m_X.ToString("F2", c) + ", y:" + m_Y.ToString("F2", c) + ", width:" + m_W.ToString("F2", c) + ", height:" + m_H.ToString("F2", c) + ")";
		}
	}
}
