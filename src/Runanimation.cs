/*
 * Scales the speed of every clip in mAnim by speedChanger before the run clip starts. A clip at
 * speed 1 with speedChanger 1.5 plays at 1.5. Calling increaseAnimSpeed again multiplies the speed
 * again.
 */
using UnityEngine;

public class Runanimation : MonoBehaviour 
{

    public Animation mAnim;
    public AnimationClip run;
	public float speedChanger=1.0f;
	// Use this for initialization
	void Start () 
    {
		increaseAnimSpeed(mAnim);
        mAnim.Play(run.name); 
	}
	public void increaseAnimSpeed(Animation anim)
	{
		foreach (AnimationState item in anim)
		{
			item.speed=item.speed*speedChanger;	
		}
	}
}
