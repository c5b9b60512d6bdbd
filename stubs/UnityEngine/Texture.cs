// Stand-in for Texture and Texture2D (UnityEngine): blank images with a size and a name.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_width = 100, m_height = 100;

		public Texture() { }

		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
	}

	public class Texture2D : Texture
	{
		// A blank placeholder: 100x100 pixels, one world unit as a sprite.
		public Texture2D() { }

		public Texture2D(int width, int height)
		{
			m_width = width;
			m_height = height;
		}
	}
}
