/*
 * Moves a house backward at game speed while unpaused and not over, destroying it beyond local z
 * -15.
 */
using UnityEngine;

public class FakeHouse : MonoBehaviour {

	public bool isMoving;
	
	// Update is called once per frame
	void Update () {
		if(isMoving&&!GameManager.instance.isGameover&&!GameManager.instance.isGamePaused)
		{
			transform.Translate(Vector3.back*Time.deltaTime*GameManager.instance.speed);
			if(transform.localPosition.z<-15)
				Destroy(gameObject);
		}
	}
}
