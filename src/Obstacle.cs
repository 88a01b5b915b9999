using UnityEngine;

/// <summary>
/// A hole drops the player; anything else hits him unless his shield is up.
/// </summary>
public class Obstacle : MonoBehaviour {

	public bool isHole;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			if(isHole)
				GameManager.player.FellDown();
			else if(!GameManager.player.isShieldActive)
				GameManager.player.TakeHit();
		}
	}
}
