// Stand-in for UILocalize (NGUI): sets the UILabel on its object from Localization by key.
using System.Collections.Generic;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	static readonly List<UILocalize> mLive = new List<UILocalize>();

	[SerializeField] string mKey = "";
	bool mStarted;

	// Localization key.
	public string key
	{
		get { return mKey; }
		set { mKey = value; }
	}

	// Writes the text to the UILabel on the same object.
	public string value
	{
		set {
			UILabel label = GetComponent<UILabel>();
			if (label != null) label.text = value;
		}
	}

	void OnEnable()
	{
		if (!mLive.Contains(this)) mLive.Add(this);
		if (mStarted) OnLocalize();
	}

	void OnDisable()
	{
		mLive.Remove(this);
	}

	void Start()
	{
		mStarted = true;
		OnLocalize();
	}

	void OnLocalize()
	{
		if (!string.IsNullOrEmpty(mKey)) value = Localization.Get(mKey);
	}

	// Called when the language changes.
	internal static void RelocalizeAll()
	{
		mLive.RemoveAll(l => l == null);
		foreach (UILocalize l in mLive.ToArray()) {
			if (l != null && l.mStarted) l.OnLocalize();
		}
	}
}
