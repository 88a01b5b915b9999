/*
 * Marks a pickup with its boost type; the class holds no behaviour.
 */
using UnityEngine;

public class Boosts : MonoBehaviour {
	public BoostsTypes type;
}
