using UnityEngine;

/// <summary>
/// Holds the throw hint that houses show on level 1.
/// </summary>
public class SpecialCandy : MonoBehaviour {

	public static SpecialCandy instance;
	public GameObject Decoy;

	void Awake () {
		instance = this;
	}
}
