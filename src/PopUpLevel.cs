/*
 * Holds references to one level's pop-up parts for other scripts.
 */
using UnityEngine;

public class PopUpLevel : MonoBehaviour {
	public GameObject Gift;
	public GameObject Lock;
	public GameObject Label;
	public GameObject Medal;
	public GameObject Background;
}
