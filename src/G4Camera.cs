/*
 * On screens with an aspect of 1.5 or more, eases the orthographic size toward 4.8/aspect, which
 * fixes the half-width at 4.8; for 16:9 that is 2.7.
 */
using UnityEngine;

public class G4Camera : MonoBehaviour {

	const float wideAspect = 1.5f;
#region 3/4
	const float minasp = 4f/3f;// 3/4
#endregion
#region iphone
		const float maxasp = 1.8550725f;
	#endregion
	float targetOrthographicSize;
	void Awake()
	{
		cam = Camera.main;
		if(cam.aspect < wideAspect)
		{
			targetOrthographicSize = cam.orthographicSize;
		}
		else
		{
			targetOrthographicSize = 4.8f/cam.aspect;
		}
	}
	Camera cam;
	void Update()
	{
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize,targetOrthographicSize,Time.deltaTime);// 每秒平滑过度
	}
}
