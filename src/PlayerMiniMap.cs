/*
 * Moves a level-map marker between level positions saved in PlayerPrefs. Start snaps the marker to
 * the stored previous level and, if the stored current level differs, glides it there and saves
 * that level as the previous one. The saved values are 1-based and default to 1, so they are
 * shifted down by one to index levelPos.
 */
using UnityEngine;
using System.Collections;

public class PlayerMiniMap : MonoBehaviour {
	public Transform[] levelPos;
	
	void Start () {
		 
		// A saved value of 3 selects levelPos[2]; any saved value must lie between 1 and
		// levelPos.Length.
		transform.localPosition = levelPos[PlayerPrefs.GetInt("currentPlayerPosOld",1)-1].localPosition;
		if(PlayerPrefs.GetInt("currentPlayerPosOld",1) != PlayerPrefs.GetInt("currentPlayerPosNew",1))
		{
			StartCoroutine(MoveFromLastPointToNewPoint(levelPos[PlayerPrefs.GetInt("currentPlayerPosNew",1)-1].localPosition));	
			// Saving the new level as the old one right away means the next Start places the
			// marker there without moving it again.
			PlayerPrefs.SetInt("currentPlayerPosOld",PlayerPrefs.GetInt("currentPlayerPosNew",1));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The move starts from the marker's position when the coroutine begins. Adding deltaTime*3
	/// each step brings val to 1 in about a third of a second.
	/// </summary>
	public IEnumerator MoveFromLastPointToNewPoint(Vector3 newPos)
	{
		bool moving = true;
		float val = 0f;
		Vector3 oldPos = transform.localPosition;
		while(moving)
		{
			// When the two points are the same, the loop ends on its first pass.
			if(oldPos != newPos && val < 1f) 
			{
				val += Time.deltaTime * 3f;
				transform.localPosition = Vector3.Lerp(oldPos,newPos,val);
			}
			else
			{
				moving = false;
			}
			yield return new WaitForFixedUpdate();
		}
		
	}
}
