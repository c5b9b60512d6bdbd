// Stand-in for Material and Shader (UnityEngine): named holders of the shader and textures the code sets.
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
			m_textures = new Dictionary<string, Texture>(source.m_textures);
		}

		public Texture mainTexture {
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		// Nothing draws or reads a shader's values here: the value is not kept.
		public void SetFloat(string propertyName, float value) { }

		public void SetTexture(string propertyName, Texture texture) { m_textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return m_textures.TryGetValue(propertyName, out t) ? t : null;
		}
	}
}
