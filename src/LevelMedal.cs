/*
 * Numbered None zero through Gold three, so comparisons follow declaration order.
 */
using UnityEngine;

public enum LevelMedal
{
	None,
	Bronze,
	Silver,
	Gold
}
