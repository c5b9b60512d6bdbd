// Book page 1: a flower that plays its click clip and sound when tapped.
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		static void BuildAL1()
		{
			var s = new SceneKit();
			s.MainCamera();

			// The flower's two clips are named in its Inspector; the click clip goes back to standing by when done.
			var flower = s.Root("AL01_Flower", 1.5f, -0.5f);
			SceneKit.Sprite(flower, 2f, 3f, collider: true);
			var f = SceneKit.Add<AL1_flower>(flower);
			f.Current = "AL01_Flower_Standby";
			f.Click = "AL01_Flower_Click";
			f.mAnimator = SceneKit.Anim(flower, (f.Current, 2f, true, null), (f.Click, 1.5f, false, f.Current));
			s.Done();
		}
	}
}
