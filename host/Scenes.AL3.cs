// Book page 3: the ant's five body parts each play their own clip and sound; a rare ant flies when tapped.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildAL3()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The big ant, facing left: its parts are the children the code makes tappable, each with its own box.
			var ant = s.Root("AL03_Ant", -1f, 0.2f);
			var body = SceneKit.Add<AL3_MainPlayer>(ant);
			body.mAnimtor = SceneKit.Anim(ant, ("AntStandby", 2f, true, null), ("AntEye", 1f, false, "AntStandby"),
				("AntPalate", 1f, false, "AntStandby"), ("AntAntenna", 1.5f, false, "AntStandby"),
				("AntAbdominal", 1.5f, false, "AntStandby"), ("AntChest", 1.5f, false, "AntStandby"));
			foreach (var part in new[] { ("zui", -1f, 0.2f, 0.5f, 0.4f), ("chujiao", -0.6f, 1f, 0.8f, 0.6f), ("eye", -0.3f, 0.45f, 0.35f, 0.35f),
				("xiong", 0.6f, 0f, 0.9f, 0.7f), ("fubu", 2f, -0.1f, 1.4f, 0.9f) }) {
				SceneKit.Sprite(SceneKit.Child(ant, part.Item1, part.Item2, part.Item3), part.Item4, part.Item5, collider: true);
			}

			// The rare ant flies out ("run") and back ("run2"), then the controller returns it to standing by; its
			// fly sound lasts until the end of run2 stops it.
			var rare = s.Root("AL03_RareAnt", 3.2f, 2.2f);
			SceneKit.Sprite(rare, 1.2f, 0.8f, collider: true);
			SceneKit.Add<AL3_RAnt>(rare).mCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));
			SceneKit.Anim(rare, ("AntRareStandby", 2f, true, null), ("AntRareAction", 1f, false, "AntRareStandby"),
				("run", 1.5f, false, "run2"), ("run2", 1.5f, false, "AntRareStandby"));
			var fly = SceneKit.Add<AudioSource>(rare);
			fly.playOnAwake = false;
			fly.loop = true;
			s.Done();
		}
	}
}
