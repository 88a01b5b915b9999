/*
 * Moves a ramp toward the player at GameManager's speed, but only while isMoving is set and the
 * game is neither over nor paused. A custom ramp stops and is parked at z = 150 once it is more
 * than range units behind. Other ramps go back to candyCanePool once they pass z = -15.
 */
using UnityEngine;

public class Ramp : MonoBehaviour {

	public bool isMoving;
	public bool isCustom;
	public int range;
	 
	public GameObject rampStart;
	public GameObject rampEnd;
	
	
	// Update is called once per frame
	void Update () {
		if(isMoving && !GameManager.instance.isGameover && !GameManager.instance.isGamePaused)
		{
			transform.Translate (Vector3.back*Time.deltaTime*GameManager.instance.speed);
			
			if(isCustom)
			{
				// With range 40, the ramp parks when z drops below -40.
				if(transform.localPosition.z < -range)
				{
					isMoving = false;
					// After parking, isMoving stays false until something sets it again.
					transform.localPosition = new Vector3(0,0,150);
					
				}
			}
			else
			{
				if(transform.localPosition.z < -15f)
				{
					GameManager.instance.candyCanePool.Despawn(transform);
				} 
			}

		}

	}
	void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.tag == "Player")
		{
			
		}
	}
	
	void OnTriggerStay (Collider col) 
	{ 
		if(col.gameObject.tag == "Player")
		{
			
		}
	}
	
	
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			
		}
	}
	
	/// <summary>
	/// Tilts the player 25 degrees about x.
	/// </summary>
	public void PlayerRotation()
	{
		GameManager.player.transform.localEulerAngles = new Vector3(25,0,0);	
	}
	
}
