// Stand-in for UIButton (NGUI): runs its onClick delegates when its object is clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// Instantiate: delegates whose target is in the copied hierarchy call the copy.
	internal override void OnCloned(Component source)
	{
		onClick = new List<EventDelegate>();
		foreach (EventDelegate del in ((UIButton)source).onClick) {
			onClick.Add(del != null ? del.CloneFor(source, this) : null);
		}
	}

	// Sent by UICamera.
	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}
