// GL07, card memory: the manager with its dealer (a serialized plain object), the card prefab and the faces.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		public const int GL07Faces = 8;

		static void BuildGL07()
		{
			var s = new SceneKit();
			s.MainCamera();
			SceneKit.Sprite(s.Root("GL07_Background", 0f, 0f, 2f), 10.24f, 7.68f);

			// The card prefab: active itself (its clones are), kept under an inactive holder so it never wakes.
			var card = SceneKit.Child(s.Template("GL07_Prefabs"), "GL7Card");
			SceneKit.Sprite(card, 1.1f, 1.5f, collider: true);
			card.AddComponent<exSprite>();
			var prefab = card.AddComponent<GL7Card>();
			prefab.m_FlowTexture2D = new Texture2D(128, 128) { name = "GL07_flow" };

			var faces = new Texture2D[GL07Faces];
			for (int i = 0; i < faces.Length; i++) {
				faces[i] = new Texture2D(110, 150) { name = "GL07_face" + i };
			}
			var mgr = s.Root("GL7Manager").AddComponent<GL7Manager>();
			mgr.m_GL07DealCard = new GL07DealCard { m_CardInstance = prefab, m_CardTextures = faces };
			s.Done();
		}
	}
}
