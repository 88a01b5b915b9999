/*
 * Handles the player reaching the start of a ramp. On entry it starts a tilt to -30 degrees,
 * launches the player upward at speed 10 and marks them as jumping. On exit it clears the jump,
 * starts the tilt back to level, places the player at height 3.8 and stops their motion. Both
 * rotation coroutines run about ten frames and end by setting the exact angle.
 */
using UnityEngine;
using System.Collections;

public class RampStart : MonoBehaviour
{
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			StartCoroutine(playerStartRotate());
			other.gameObject.rigidbody.velocity = new Vector3(0,10f,0);
			GameManager.player.isJumping=true;
			
		}
	}
	void OnTriggerStay (Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			
		}
	}

	public IEnumerator playerStartRotate()
	{
		float val = 0f;
		while(val<1){
			// Each frame adds 0.1 to val, so the tilt is about 30% done after three frames.
			GameManager.player.transform.localRotation=Quaternion.Lerp(Quaternion.Euler(0f,0f,0f),Quaternion.Euler(-30f,0f,0f),val);
			val+=0.1f;
			yield return new WaitForEndOfFrame();	
		}
		GameManager.player.transform.localEulerAngles=new Vector3(-30,0,0);
	}
	public IEnumerator playerZeroRotation()
	{
		float val = 0f;
		while(val<1){
			GameManager.player.transform.localRotation=Quaternion.Lerp(Quaternion.Euler(-30f,0f,0f),Quaternion.Euler(0f,0f,0f),val);
			val+=0.1f;
			yield return new WaitForEndOfFrame();	
		}
		GameManager.player.transform.localEulerAngles=new Vector3(0,0,0);
	}
	
	void OnTriggerExit (Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			GameManager.player.isJumping=false;
		
			StartCoroutine(playerZeroRotation());
		
			// Height 3.8 places the player on the ramp surface before the velocity is cleared.
			other.gameObject.transform.localPosition = new Vector3(other.gameObject.transform.localPosition.x,3.8f,other.gameObject.transform.localPosition.z);
			
			other.gameObject.rigidbody.velocity = new Vector3(0,0,0);
			
		}
	}
}
