using UnityEngine;

/// <summary>
/// Holds the game's sound clips, and sets the volume from the sound setting.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioClip Tap;
	public AudioClip[] candyCaneEffect;
	public AudioClip[] charImpact;
	public AudioClip[] santaVoice;
	public AudioClip giftThrow;
	public AudioClip grinchGetAway;
	public AudioClip health;
	public AudioClip houseHit;
	public AudioClip houseMiss;
	public AudioClip playerJump;
	public AudioClip playerLeftRightMove;
	public AudioClip shieldConsume;

	void Awake () {
		instance = this;
	}

	void Update () {
		AudioListener.volume = PlayerPrefs.GetInt("SoundMode",1);
	}
}
