/*
 * Names animal kinds; None comes first, so the zero default means no animal.
 */
using UnityEngine;

public enum AnimalType
{
	None,
	Bear,
	Aligator,
	Cow,
	Giraffe,
	Panda,
	Kangaroo,
	Pengiun
}
