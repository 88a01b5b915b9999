/*
 * Two side values: Right is zero and Left is one.
 */
using UnityEngine;

public enum CrackedOrientation
{
	Right,
	Left
}
