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
		/// <summary>
		/// height and the min/max edges are read-only in this stub, unlike Unity's Rect, which lets
		/// them all be set.
		/// </summary>
		public float height { get { return m_H; } }
		public float xMin { get { return m_X; } }
		public float yMin { get { return m_Y; } }
		public float xMax { get { return m_X + m_W; } }
		public float yMax { get { return m_Y + m_H; } }

		public override string ToString()
		{
			CultureInfo c = CultureInfo.InvariantCulture;
			return "(x:" + m_X.ToString("F2", c) + ", y:" + m_Y.ToString("F2", c) + ", width:" + m_W.ToString("F2", c) + ", height:" + m_H.ToString("F2", c) + ")";
		}
	}
}
