/*
 * Three gift hit outcomes; Missed is zero, so it is the default.
 */
using UnityEngine;

public enum GiftHitType 
{
	Missed,
	Hit,
	ChimneyHit
}
