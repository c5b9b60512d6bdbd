// Stand-in for Material and Shader (UnityEngine): named holders of the values the code sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public Shader() { }

		// Any name gives a shader of that name.
		public static Shader Find(string name)
		{
			var s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		Dictionary<string, float> m_floats = new Dictionary<string, float>();
		Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();

		public Shader shader;

		public Material() { }

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_floats = new Dictionary<string, float>(source.m_floats);
			m_textures = new Dictionary<string, Texture>(source.m_textures);
		}

		public Texture mainTexture {
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetFloat(string propertyName, float value) { m_floats[propertyName] = value; }

		public float GetFloat(string propertyName)
		{
			float v;
			return m_floats.TryGetValue(propertyName, out v) ? v : 0f;
		}

		public void SetTexture(string propertyName, Texture texture) { m_textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return m_textures.TryGetValue(propertyName, out t) ? t : null;
		}
	}
}
