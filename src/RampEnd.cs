/*
 * Handles the player leaving the far end of a ramp. On entry it marks the player as jumping, tilts
 * them 20 degrees and pushes them down. On exit it clears the jump, levels them, stops their
 * motion and puts them back at height 0.5.
 */
using UnityEngine;
using System.Collections;

public class RampEnd : MonoBehaviour
{
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			GameManager.player.isJumping=true;
			
			GameManager.player.transform.localEulerAngles = new Vector3(20,0,0);	
			

			
			// This replaces the whole velocity, which also drops any x or z motion.
			other.gameObject.rigidbody.velocity = new Vector3(0,-10f,0);
			
		}
	}
	/// <summary>
	/// Blends from level to a 20 degree tilt in steps of 0.1, one step per frame, so it takes about
	/// ten frames. The last line then sets the exact end angle, since the float steps may not land
	/// on 1.
	/// </summary>
	public IEnumerator playerEndRotate()
	{
		float val = 0f;
		while(val<1){
			GameManager.player.transform.localRotation=Quaternion.Lerp(Quaternion.Euler(0f,0f,0f),Quaternion.Euler(20f,0f,0f),val);
			val+=0.1f;
			yield return new WaitForEndOfFrame();	
		}
		GameManager.player.transform.localEulerAngles=new Vector3(20,0,0);
	}
	/// <summary>
	/// This is the reverse blend, from 20 degrees back to level, with the same timing.
	/// </summary>
	public IEnumerator playerZeroRotation()
	{
		float val = 0f;
		while(val<1){
			GameManager.player.transform.localRotation=Quaternion.Lerp(Quaternion.Euler(20f,0f,0f),Quaternion.Euler(0f,0f,0f),val);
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
			GameManager.player.transform.localEulerAngles = new Vector3(0,0,0);	
			
			other.gameObject.rigidbody.velocity = new Vector3(0,0,0);
			
			// Only the height is reset, so the player keeps their lane and forward position.
			other.gameObject.transform.localPosition = new Vector3(other.gameObject.transform.localPosition.x,0.5f,other.gameObject.transform.localPosition.z);
			
		}
	}
}
