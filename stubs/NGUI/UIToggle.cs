// Stand-in for UIToggle (NGUI): a checkbox / radio button; a click flips it.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> mLive = new List<UIToggle>();

	// Radio group: toggles with the same non-zero group switch each other off, and a checked one
	// is not unchecked by a click. Set by the scene.
	public int group = 0;

	[SerializeField] bool mValue;

	public bool value
	{
		get { return mValue; }
		set {
			if (mValue == value) return;
			mValue = value;
			if (value && group != 0) {
				mLive.RemoveAll(t => t == null);
				foreach (UIToggle t in mLive.ToArray()) {
					if (t != this && t.group == group) t.mValue = false;
				}
			}
		}
	}

	void OnEnable()
	{
		if (!mLive.Contains(this)) mLive.Add(this);
	}

	void OnDisable()
	{
		mLive.Remove(this);
	}

	// Sent by UICamera.
	void OnClick()
	{
		if (!enabled) return;
		if (group != 0 && mValue) return;
		value = !mValue;
	}
}
