using UnityEngine;

/// <summary>
/// Runs a level: the run's counters and flags, the arrow keys, gift throws, pause, game over and
/// continue, the Grinch's arrival and departure, and the warning label.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public static Player player;
	public static Grinch staticGrinch;

	public bool isGameover;
	public bool isGamePaused;
	public bool isGrinchChasing;
	public bool isGiftThrownOnce;
	public bool isNear;
	public bool isAway;
	public float speed = 10f;
	public int currentLevel;
	public long numOfCandies;
	public int numOfGiftsSent;
	public int numOfChimneyHits;
	public int numOfMisses;
	public int totalGifts = 30;
	public int houseThrowWarning;

	public GameObject ThrowMeter;
	public GameObject GiftNumber;
	public GameObject healthBar;
	public GameObject gameOverPanel;
	public GameObject pausePanel;
	public GameObject MusicBox;
	public GameObject GrinchMusicBox;
	public UILabel warningLabel;
	public GameObject giftPrefab;
	public GameObject grinchPrefab;
	public SpawnPool candyCanePool;

	void Awake () {
		instance = this;
		currentLevel = PlayerPrefs.GetInt("currentLevel",1);
		// The level list's map marker slides to the level played last.
		PlayerPrefs.SetInt("currentPlayerPosNew",currentLevel);
		MusicBox.SetActive(PlayerPrefs.GetInt("MusicMode",1)==1);
	}

	// Lanes are x -1.5, 0 and 1.5; a move starts only when the same move is not running.
	void Update () {
		if(isGameover || isGamePaused)
			return;
		float x = player.transform.localPosition.x;
		if(Input.GetKeyDown(KeyCode.LeftArrow) && !player.isMovingSide && x > -1.5f)
			player.StartCoroutine(player.MoveSide(-1.5f));
		if(Input.GetKeyDown(KeyCode.RightArrow) && !player.isMovingSide && x < 1.5f)
			player.StartCoroutine(player.MoveSide(1.5f));
		if(Input.GetKeyDown(KeyCode.UpArrow) && !player.isJumping)
			player.StartCoroutine(player.Jump());
		if(Input.GetKeyDown(KeyCode.DownArrow) && !player.isDucking)
			player.StartCoroutine(player.Duck());
	}

	/// <summary>
	/// Throws a new gift at the nearest unhit house ahead on one side; nothing is thrown when no
	/// house is there.
	/// </summary>
	public void ThrowGift(bool isLeft)
	{
		if(isGameover || isGamePaused || totalGifts == 0)
			return;
		Transform target = null;
		foreach(GameObject house in GameObject.FindGameObjectsWithTag("House"))
		{
			Vector3 pos = house.transform.position;
			if(!house.GetComponent<House>().gotHit && pos.z > 0 && (isLeft ? pos.x < -5 : pos.x > 5) && (target == null || pos.z < target.position.z))
				target = house.transform;
		}
		if(target == null)
			return;
		player.Projectile = ((GameObject)Instantiate(giftPrefab)).transform;
		player.StartCoroutine(player.ThrowGift(target.position));
	}

	public void PauseGame()
	{
		isGamePaused = true;
		pausePanel.SetActive(true);
	}

	public void ResumeGame()
	{
		isGamePaused = false;
		pausePanel.SetActive(false);
	}

	// Closes the run: its candies go into the saved total.
	public void GameEnd()
	{
		long saved = long.Parse(PlayerPrefs.GetString("numOfCandies","0"));
		PlayerPrefs.SetString("numOfCandies",(saved+numOfCandies).ToString());
		numOfCandies = 0;
	}

	// After game over: the player is back on the ground, with one health when he has none.
	public void ContinueGame()
	{
		isGameover = false;
		gameOverPanel.SetActive(false);
		player.transform.localPosition = new Vector3(player.transform.localPosition.x,0.5f,player.transform.localPosition.z);
		Rigidbody body = player.GetComponent<Rigidbody>();
		body.useGravity = false;
		body.isKinematic = true;
		body.velocity = Vector3.zero;
		if(player.health <= 0)
			player.IncreaseHealth(1);
	}

	public void houseHitEffect()
	{
		audio.PlayOneShot(SoundManager.instance.houseHit);
	}

	public void GiftWarn(GiftHitType type)
	{
		warningLabel.text = type.ToString();
	}

	public void BoostWarn(BoostsTypes type)
	{
		warningLabel.text = type.ToString();
	}

	public void SpawnTheGrinch()
	{
		staticGrinch = ((GameObject)Instantiate(grinchPrefab)).GetComponent<Grinch>();
		isGrinchChasing = true;
		if(PlayerPrefs.GetInt("MusicMode",1)==1)
		{
			MusicBox.SetActive(false);
			GrinchMusicBox.SetActive(true);
		}
	}

	// Sent by the Grinch's exit tween when it ends.
	public void DestroyGrinch()
	{
		isGrinchChasing = false;
		Destroy(staticGrinch.gameObject);
	}

	public float ConvertRange(float fromStart, float fromEnd, float toStart, float toEnd, float value)
	{
		return toStart + (value - fromStart) * (toEnd - toStart) / (fromEnd - fromStart);
	}
}
