/*
 * Marks a candy cane pickup and flags whether it is special.
 */
using UnityEngine;

public class CandyCanes : MonoBehaviour {
	public bool isSpecial;
}
