// Stand-in for UIButton (NGUI): runs its onClick delegates when its object is clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// Sent by UICamera.
	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}
