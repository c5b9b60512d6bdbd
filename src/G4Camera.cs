using UnityEngine;

public class G4Camera : MonoBehaviour {

	const float mycustom = 1.5f;
#region 3/4
	const float minasp = 4f/3f;// 3/4
#endregion
#region iphone
		const float maxasp = 1.8550725f;
	#endregion
	float orthographicSize;
	void Awake()
	{
		c = Camera.main;
		// Below aspect 1.5 the size is kept. Wider screens use 4.8/aspect, so 16:9 gives 2.7.
		if(c.aspect < mycustom)
		{
			orthographicSize = c.orthographicSize;
		}
		else
		{
			orthographicSize = 4.8f/c.aspect;
		}
	}
	Camera c;
	void Update()
	{
		// Eases toward the target size every frame instead of jumping.
		c.orthographicSize = Mathf.Lerp(c.orthographicSize,orthographicSize,Time.deltaTime);// 每秒平滑过度
	}
}
