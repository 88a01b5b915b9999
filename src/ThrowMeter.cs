using UnityEngine;

/// <summary>
/// Moves the pointer along the meter, from its left end at 0 to its right end at 1.
/// </summary>
public class ThrowMeter : MonoBehaviour {

	public Transform pointer;
	public float length = 2f;

	public void movePointer(float value)
	{
		pointer.localPosition = new Vector3((value - 0.5f) * length, pointer.localPosition.y, pointer.localPosition.z);
	}
}
