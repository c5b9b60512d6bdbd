/*
 * Only holds an inspector-editable animation curve.
 */
using UnityEngine;

public class G4CurvePath : MonoBehaviour {

	public AnimationCurve mCurve;
}
