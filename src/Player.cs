/*
 * Drives the sleigh player in a lane runner: coroutines move it between lanes, jump, duck, fly,
 * throw gifts along a ballistic arc and shake the camera. Start registers this instance as
 * GameManager.player, and the health methods write through that static so the health bar label
 * stays in step. Public flags such as isJumping, isMovingSide and isShieldActive are set and
 * cleared by the coroutines and can be read from outside. The weight field is shared by lane moves
 * and flight. Pickups arrive through OnTriggerEnter and obstacle hits through TakeHit, which can
 * end the game.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{
	public Animation PlayerAnim;
	public Animation Spark;
	public Animation[] reindeerAnims;
	public Transform FrontBody;
	public AnimationClip[] clips;
	public bool isJumping = false;
	public bool isDucking = false;
	public bool isMovingSide = false;
	public bool isThrowingGift = false;
	public bool isJumpStarted = false;
	/// <summary>
	/// Set only while a jump or ramp fall is in its descending phase.
	/// </summary>
	bool isJumpEnded = false;
	public Transform SparkRotator;
	public bool isRotated = false;
	/// <summary>
	/// Starting health; Start adds the saved healthUpgrade level, so an upgrade of 3 gives 5.
	/// </summary>
	public int health = 2;
	public bool isShieldActive = false;
	public GameObject Shield;
	public Transform shadow;
	public Transform ChimneyLeft;
	public Transform ChimneyRight;
	public Transform NormalLeft;
	public Transform NormalRight;
	/// <summary>
	/// ThrowGift sets this, except for throws with x between -5 and 5, which reuse the previous
	/// target.
	/// </summary>
	public Transform Target;
	public Material[] giftWraps;
	
	/// <summary>
	/// ThrowGift overwrites this with 50 for chimneys or 30 for near walls; other throws keep the
	/// last value.
	/// </summary>
	public float firingAngle = 45.0f;
	public float gravity = 9.8f;
	
	public Transform Projectile;
	
	/// <summary>
	/// Cached in both Awake and Start; ThrowGift reads it for the launch point.
	/// </summary>
	private Transform myTransform;
	
	/// <summary>
	/// Lerp progress; ThrowGift does not use it, but MoveSide, FlyStart and FlyEnd each step it up
	/// and reset it to 0.
	/// </summary>
	private float weight = 0;
	public bool isBoosted = false;
	public bool playerRightLock = false;
	public bool playerLeftLock = false;
	public Transform mainCamera;
	
	public bool isFly = false;
	public GameObject particle;
	
	public TweenPosition tweener;
	
	void Start () {
		myTransform = transform;	
		GameManager.player = this;
		// Writes through GameManager.player, which the line above has just set to this instance.
		IncreaseHealth(PlayerPrefs.GetInt("healthUpgrade",0));
		
		foreach(Animation a in reindeerAnims)
		{
			foreach(AnimationState state in a)
			{
				// Speeds up every clip on both reindeer to 1.5 times normal.
				state.speed = 1.5f;
			}
		}
	}
	
	//shake renderTexture camera
	public IEnumerator ShakeCamera()
	{
		// Shakes in two cycles of right, left, back to centre. Its own weight starts at 0 for each
		// leg, so the shake leaves the shared weight field to lane moves and flight.
		float weight = 0;
		bool shaking = true;
		
		while(shaking)
		{
			//right
			if(mainCamera.localPosition.x != 0.5f)
			{
				// A step of deltaTime*12 reaches weight 1 in about 1/12 s, so each of the six legs
				// takes roughly five frames at 60 fps.
				weight += Time.deltaTime*12;
				// The leg always starts from x = 0 rather than the current x, so a shake that
				// starts mid-shake snaps to centre first.
				mainCamera.localPosition = Vector3.Lerp(new Vector3(0,mainCamera.localPosition.y, mainCamera.localPosition.z), new Vector3(0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), weight);
					
			}
			else
			{
				shaking = false;
			}
			yield return null;
		}
		
		shaking = true;
		weight = 0;
		while(shaking)
		{
			if(mainCamera.localPosition.x != -0.5f)
			{
				weight += Time.deltaTime*12;
				mainCamera.localPosition = Vector3.Lerp(new Vector3(0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), new Vector3(-0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), weight);
					
			}
			else
			{
				shaking = false;
			}
			yield return null;
		}
		
		shaking = true;
		weight = 0;
		while(shaking)
		{
			if(mainCamera.localPosition.x != 0)
			{
				weight += Time.deltaTime*12;
				mainCamera.localPosition = Vector3.Lerp(new Vector3(-0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), new Vector3(0,mainCamera.localPosition.y, mainCamera.localPosition.z), weight);
					
			}
			else
			{
				shaking = false;
			}
			yield return null;
		}
		
		shaking = true;
		weight = 0;
		while(shaking)
		{
			//right
			if(mainCamera.localPosition.x != 0.5f)
			{
				weight += Time.deltaTime*12;
				mainCamera.localPosition = Vector3.Lerp(new Vector3(0,mainCamera.localPosition.y, mainCamera.localPosition.z), new Vector3(0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), weight);
					
			}
			else
			{
				shaking = false;
			}
			yield return null;
		}
		
		shaking = true;
		weight = 0;
		while(shaking)
		{
			if(mainCamera.localPosition.x != -0.5f)
			{
				weight += Time.deltaTime*12;
				mainCamera.localPosition = Vector3.Lerp(new Vector3(0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), new Vector3(-0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), weight);
					
			}
			else
			{
				shaking = false;
			}
			yield return null;
		}
		
		shaking = true;
		weight = 0;
		while(shaking)
		{
			if(mainCamera.localPosition.x != 0)
			{
				weight += Time.deltaTime*12;
				mainCamera.localPosition = Vector3.Lerp(new Vector3(-0.5f,mainCamera.localPosition.y, mainCamera.localPosition.z), new Vector3(0,mainCamera.localPosition.y, mainCamera.localPosition.z), weight);
					
			}
			else
			{
				shaking = false;
			}
			yield return null;
		}
	}
	
	void FixedUpdate()
	{
		// Restarts the run cycle on both reindeer whenever the first one has stopped and is not
		// already in RunCycle, such as after a turn or jump clip.
		if(!reindeerAnims[0].isPlaying && !reindeerAnims[0]["RunCycle"].enabled)
		{
			reindeerAnims[0].Play("RunCycle");
			reindeerAnims[1].Play("RunCycle");
		}
		if(! PlayerAnim.isPlaying)
		{
			PlayerAnim.Play("Idle");
		}
		
		
		// After FellDown hands the body to physics, dropping below y = -3 brings up the game over
		// panel.
		if(transform.localPosition.y < -3f)
		{
			GameManager.instance.gameOverPanel.SetActive(true);
		}
	}
	
	public IEnumerator FallFromRamp()
	{
		// Waits one frame before descending; then it follows the same descent as the falling phase
		// of Jump.
		yield return new WaitForEndOfFrame();
		isJumping = true;
		isJumpEnded = true;
		while(isJumping)
		{
			if(isJumpEnded)
			{
				PlayerAnim.Play("JumpEnd");
			
				float vFinal = 0.5f;
				if(transform.localPosition.y > vFinal)
				{
					// Falls at 6 units per second, and the shadow grows 0.4 per second.
					transform.Translate(Vector3.down * Time.deltaTime * 6f);
					shadow.localScale += (Vector3.one*Time.deltaTime*0.4f);
				}
				else
				{
					// Snaps to exactly 0.5 and resets the shadow so small overshoots do not pile
					// up across jumps.
					transform.localPosition = new Vector3(transform.localPosition.x, vFinal, transform.localPosition.z);
					shadow.localScale = Vector3.one*0.4f;
				
					isJumpEnded = false;
					isJumping = false;
				}
			}
			yield return null;
		}
	}
	
	public IEnumerator MoveSide(float direction)
	{
		audio.PlayOneShot(SoundManager.instance.playerLeftRightMove);
		// endPos is relative, so starting at x = 0 with direction 1.5 targets x = 1.5.
		float endPos = transform.localPosition.x + direction;
		float startPos = transform.localPosition.x;
		isMovingSide = true;
		bool moving = true;
		
		// Only exactly 1.5 counts as a right move; any other direction plays the left turn clips.
		if(direction == 1.5)
		{
			// The player turn clip is skipped while a dance is playing; the reindeer still turn.
			if(!PlayerAnim.isPlaying || !PlayerAnim["Dance1"].enabled && !PlayerAnim["Dance2"].enabled)
			{
				PlayerAnim.Play("TurnRight");
			}
			reindeerAnims[0].Play("RigthTurnR");
			reindeerAnims[1].Play("RigthTurnR");
			if(GameManager.staticGrinch != null)
			{
				GameManager.staticGrinch.GetComponent<Grinch>().grinchAnim.Play("turnRight");
			}
		}
		else
		{
			if(!PlayerAnim.isPlaying || !PlayerAnim["Dance1"].enabled && !PlayerAnim["Dance2"].enabled)
			{
				PlayerAnim.Play("TurnLeft");
			}
			reindeerAnims[0].Play("LeftTurnR");
			reindeerAnims[1].Play("LeftTurnR");
			if(GameManager.staticGrinch != null)
			{
				GameManager.staticGrinch.GetComponent<Grinch>().grinchAnim.Play("turnLeft");
			}
		}
		//lerp
		while(moving)
		{
			if(transform.localPosition.x != endPos)
			{
				// Uses the shared weight; with only this coroutine running it reaches 1 in about
				// 1/12 s.
				weight += Time.deltaTime*12;
				transform.position = Vector3.Lerp(new Vector3(startPos,transform.position.y, transform.position.z), new Vector3(endPos,transform.position.y, transform.position.z), weight);
			}
			else
			{
				moving = false;	
			}
			// Keeps the shadow under the player in x and z.
			shadow.localPosition = new Vector3(transform.localPosition.x, shadow.localPosition.y, transform.localPosition.z);
			yield return null;
		}
		
		isMovingSide = false;
		// weight is shared with FlyStart and FlyEnd, so running them together changes each one's
		// speed; each sets it back to 0 when done.
		weight = 0;	
	}
	
	//duck
	public IEnumerator Duck()
	{
		isDucking = true;
		//box coll size
		BoxCollider coll = gameObject.GetComponent<BoxCollider>();
		// Halves nothing proportionally: it takes 0.5 off the box height and lowers the centre by
		// 0.5 for half a second, then restores both.
		coll.size -= new Vector3(0,0.5f,0);
		coll.center -= new Vector3(0,0.5f,0);
		yield return new WaitForSeconds(0.5f);
		coll.size += new Vector3(0,0.5f,0);
		coll.center += new Vector3(0,0.5f,0);
		isDucking = false;
	}
	
	public IEnumerator FlyStart()
	{
		// Gives two seconds of invulnerability during lift-off through StartLiftCounter, unless a
		// shield boost already gives it.
		if(!isShieldActive)
		{
			isShieldActive = true;
			StartCoroutine(StartLiftCounter());
		}
		particle.SetActive(true);
		if(GameManager.staticGrinch != null)
		{
			GameManager.staticGrinch.GrinchGotTired();
		}
		// Both flags stay set for the whole lift-off, and isJumping stays set until FlyEnd clears
		// it.
		isMovingSide = true;
		isJumping = true;
		yield return new WaitForSeconds(1.5f);
		
		gameObject.audio.PlayOneShot(SoundManager.instance.grinchGetAway);
		if(!PlayerAnim.isPlaying || !PlayerAnim["Dance1"].enabled && !PlayerAnim["Dance2"].enabled)
		{
			PlayerAnim["Jump"].speed = 0.5f;
			PlayerAnim.Play("Jump");
		}
		bool fly = true;
		while(fly)
		{
			if(transform.localPosition.y != 7)
			{
				// A step of deltaTime*2 brings y from 0.5 to 7 in about half a second.
				weight += Time.deltaTime*2;
				transform.localPosition = Vector3.Lerp(new Vector3(transform.localPosition.x,0.5f, transform.localPosition.z), new Vector3(transform.localPosition.x,7f, transform.localPosition.z), weight);
			}
			else
			{
				fly = false;	
			}
			yield return new WaitForEndOfFrame();
		}
		weight = 0;
		isMovingSide = false;
		particle.SetActive(false);
		// Hands the airborne motion over to the position tween until FlyEnd disables it.
		tweener.enabled = true;
	}
	
	public IEnumerator FlyEnd()
	{
		particle.SetActive(true);
		if(!isShieldActive)
		{
			isShieldActive = true;
			StartCoroutine(StartLiftCounter());
		}
		isFly = false;
		isMovingSide = true;
		tweener.enabled = false;
		// Clears the tween's offset before the descent so the drop starts from the tweened
		// object's origin.
		tweener.gameObject.transform.localPosition = new Vector3(0,0,0);
		// Shields first, then waits 2 s before the descent begins.
		yield return new WaitForSeconds(2f);
		gameObject.audio.PlayOneShot(SoundManager.instance.grinchGetAway);
		if(!PlayerAnim.isPlaying || !PlayerAnim["Dance1"].enabled && !PlayerAnim["Dance2"].enabled)
		{
			PlayerAnim["JumpEnd"].speed = 0.5f;
			PlayerAnim.Play("JumpEnd");
		}
		bool fly = true;
		while(fly)
		{
			if(transform.localPosition.y != 0.5f)
			{
				weight += Time.deltaTime*2;
				// Mirrors FlyStart, going from 7 down to 0.5 in about half a second.
				transform.localPosition = Vector3.Lerp(new Vector3(transform.localPosition.x,7f, transform.localPosition.z), new Vector3(transform.localPosition.x,0.5f, transform.localPosition.z), weight);
			}
			else
			{
				fly = false;	
			}
			yield return new WaitForEndOfFrame();
		}
		weight = 0;
		isMovingSide = false;
		isJumping = false;
		particle.SetActive(false);
	}
	
	//jump
	public IEnumerator Jump()
	{
		isJumping = true;
		isJumpStarted = true;
		audio.PlayOneShot(SoundManager.instance.playerJump);
		// Peak height; it rises at 5 units per second from 0.5 to 2.5, about 0.4 s.
		float fJump = 2.5f;
		
		while(isJumping)
		{
			if(isJumpStarted)
			{
				if(!PlayerAnim.isPlaying || !PlayerAnim["Dance1"].enabled && !PlayerAnim["Dance2"].enabled)
				{
					PlayerAnim.Play("JumpStart");
				}
				reindeerAnims[0].Play("JumpStartR");
				reindeerAnims[1].Play("JumpStartR");
				
				if(transform.localPosition.y < fJump)
				{
					transform.Translate(Vector3.up * Time.deltaTime * 5f);
					// The shadow shrinks 0.4 per second while rising and grows back while falling.
					shadow.localScale -= (Vector3.one*Time.deltaTime*0.4f);
					
					//get grinch and jump
					if(transform.localPosition.y > 1.5f)
					{
						if(transform.localPosition.y < 1.6f)
						{
							if(GameManager.staticGrinch != null && GameManager.staticGrinch.GrinchJumps > 0)
							{
								GameManager.staticGrinch.GrinchJumps--;
								StartCoroutine(GameManager.staticGrinch.Jump());
							}
						}
					}
				}
				else
				{
					//start fall
					isJumpStarted = false;
					isJumpEnded = true;
				}
			}
			else if(isJumpEnded)
			{
				float vFinal = 0.5f;
				if(transform.localPosition.y > vFinal)
				{
					transform.Translate(Vector3.down * Time.deltaTime * 6f);
					shadow.localScale += (Vector3.one*Time.deltaTime*0.4f);
				}
				else
				{
					transform.localPosition = new Vector3(transform.localPosition.x, vFinal, transform.localPosition.z);
					shadow.localScale = Vector3.one*0.4f;
				
					isJumpEnded = false;
					isJumping = false;
				}
			}
			yield return null;
		}
	}
	
	public void FellDown()
	{
		// With a shield up the fall is ignored; otherwise physics takes over and FixedUpdate shows
		// game over once y < -3.
		if(! isShieldActive)
		{
			GameManager.instance.isGameover = true;
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	
	public IEnumerator TakeDamage()
	{
		//spark rotate
		if(isRotated)
		{
			SparkRotator.transform.localEulerAngles = new Vector3(0,0,180f);
			isRotated = false;
		}
		else
		{
			SparkRotator.transform.localEulerAngles = new Vector3(0,0,0f);
			isRotated = true;
		}
		
		//animation start
		Spark.gameObject.SetActive(true);
		Spark.Play();
		yield return new WaitForSeconds(0.2f);
		Spark.gameObject.SetActive(false);
	}
	
	public void ReduceHealth()
	{
		// Writes through GameManager.player, so it changes the registered player's health.
		GameManager.player.health -= 1;
		
		// Enabling the TweenScale plays the bar's pulse; the label shows the new count, such as
		// "x1".
		GameManager.instance.healthBar.GetComponent<TweenScale>().enabled = true;
		GameManager.instance.healthBar.GetComponentInChildren<UILabel>().text = "x" + GameManager.player.health.ToString();
	}
	
	public void ReduceAllHealth()
	{
		GameManager.player.health = 0;
		
		GameManager.instance.healthBar.GetComponent<TweenScale>().enabled = true;
		GameManager.instance.healthBar.GetComponentInChildren<UILabel>().text = "x" + GameManager.player.health.ToString();
	}
	
	public void IncreaseHealth(int num)
	{
		GameManager.player.health += num;
		
		GameManager.instance.healthBar.GetComponent<TweenScale>().enabled = true;
		GameManager.instance.healthBar.GetComponentInChildren<UILabel>().text = "x" + GameManager.player.health.ToString();
	}
	
	public IEnumerator ThrowGift(Vector3 direct)
	{
		GameManager.instance.isGiftThrownOnce = true;
		audio.PlayOneShot(SoundManager.instance.giftThrow);
		//check if wall only normal or chimney
		//calculate y degree left or right
		if(direct.x < -5)
		{
			if(direct.z < 9)
			{
				firingAngle = 50;
				Target = ChimneyLeft;
			}
			else if(direct.z < 9 + 10 && direct.z > 9)
			{
				firingAngle = 30;
				float offset = 9;
				if(GameManager.instance.isNear)
				{
					offset -= 2;
				}
				NormalLeft.localPosition = new Vector3(direct.x,direct.y,direct.z - offset);
				Target = NormalLeft;
			}
			else
			{
				Target = NormalLeft;
			}
		}
		else if(direct.x > 5)
		{
			if(direct.z < 9)
			{
				firingAngle = 50;
				Target = ChimneyRight;
			}
			else if(direct.z < 9 + 10 && direct.z > 9)
			{
				firingAngle = 30;
				float offset = 9;
				if(GameManager.instance.isNear)
				{
					offset -= 2;
				}
				NormalRight.localPosition = new Vector3(direct.x,direct.y,direct.z - offset);
				Target = NormalRight;
			}
			else
			{
				Target = NormalRight;
			}
		}
		
		Projectile.position = myTransform.localPosition;
		// Random.Range with ints excludes 3, so giftWraps needs at least three entries.
		Projectile.renderer.material = giftWraps[Random.Range(0,3)];
		float target_Distance = Vector3.Distance(Projectile.localPosition, Target.localPosition);

		// This is the range formula solved for speed squared, d*g/sin(2θ). For d = 10 and 45°: sin
		// 90° = 1, giving 98.
		float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);

		// Continuing that example, the speed is √98 ≈ 9.9, so Vx ≈ Vy ≈ 7.0 and the flight lasts
		// 10/7 ≈ 1.43 simulated seconds.
		float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
   		 float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

		float flightDuration = target_Distance / Vx;

		// Points the projectile at the target so its local z is the horizontal direction of travel
		// and local y is up for Translate below.
		Projectile.localRotation = Quaternion.LookRotation(Target.localPosition - Projectile.localPosition);
    
    	// move projectile to the position of target
		float elapse_time = 0;
    
    		while (elapse_time < flightDuration)
   		 {
			// Simulated time runs at twice real time, so the 1.43 s arc above plays in about 0.71
			// s.
			Projectile.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime*2, Vx * Time.deltaTime*2);
			
			elapse_time += Time.deltaTime*2;
      
			yield return null;
		}
		// The projectile is destroyed at the end, so Projectile must refer to a new object before
		// the next throw.
		Destroy(Projectile.gameObject);
		
		GameManager.instance.totalGifts-=1;
	}
	
	void Awake()
	{
		myTransform = transform;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Boost")
		{
			ConsumeBoost(other.gameObject.GetComponent<Boosts>().type);
			Destroy(other.gameObject);
			StartCoroutine(TakeDamage());
		}
		else if(other.gameObject.tag == "Candy")
		{
			GameManager.instance.candyCanePool.Despawn(other.transform);
			StartCoroutine(TakeDamage());
			//play sfx
			if(other.GetComponent<CandyCanes>().isSpecial)
			{
				// Special canes give 3 candies and ordinary ones 1.
				GameManager.instance.numOfCandies+=3;
				audio.PlayOneShot(SoundManager.instance.houseHit);
			}
			else
			{
				GameManager.instance.numOfCandies+=1;
				audio.PlayOneShot(SoundManager.instance.candyCaneEffect[0]);
			}
		}
	}
	
	public void TakeHit()
	{
		StartCoroutine(ShakeCamera());
		StartCoroutine(TakeDamage());
		ReduceHealth();
		ImpactSoundEffect();
		// Checks run after the decrement: health 2 goes to 1 and play goes on, unless the grinch
		// is chasing, in which case any surviving hit drains the rest and ends the game.
		if(health == 0)
		{
			GameManager.instance.isGameover = true;
			GameManager.instance.gameOverPanel.SetActive(true);
		}
		else if(GameManager.instance.isGrinchChasing)
		{
			ReduceAllHealth();
			GameManager.instance.isGameover = true;
			GameManager.instance.gameOverPanel.SetActive(true);
			// Stops the grinch's animation along with the game.
			GameObject.FindGameObjectWithTag("Grinch").GetComponentInChildren<Animation>().enabled = false;
		}
	}
	
	public void ConsumeBoost(BoostsTypes type)
	{
		switch(type)
		{
			case BoostsTypes.HealthBoost:
				audio.PlayOneShot(SoundManager.instance.health);
				GameManager.instance.BoostWarn(type);
				IncreaseHealth(1);
				break;
			case BoostsTypes.GrinchAwayBoost:
				// Tires the grinch while it chases; otherwise the same pickup gives a speed burst.
				if(GameManager.instance.isGrinchChasing)
				{
					audio.PlayOneShot(SoundManager.instance.grinchGetAway);
					GameManager.instance.BoostWarn(type);
					GameManager.staticGrinch.GrinchGotTired();
				}
				else
				{
					audio.PlayOneShot(SoundManager.instance.grinchGetAway);
					GameManager.instance.BoostWarn(type);
					StartCoroutine(RocketSpeedTime());
				}
				break;
			case BoostsTypes.ShieldBoost:
				// A shield pickup while any shield is up, including the lift-off one, does
				// nothing.
				if(!isShieldActive)
				{
					audio.PlayOneShot(SoundManager.instance.shieldConsume);
					GameManager.instance.BoostWarn(type);
					isShieldActive = true;
					StartCoroutine(StartShieldCounterDown());
				}
				break;
			case BoostsTypes.FlyBoost:
				isFly = true;
				StartCoroutine(Fly());
				break;
		}
	}
	
	// Lifts off, then comes down after 5 seconds plus the sleigh upgrade level.
	public IEnumerator Fly()
	{
		StartCoroutine(FlyStart());
		yield return new WaitForSeconds(5 + PlayerPrefs.GetInt("rocketUpgrade", 0));
		StartCoroutine(FlyEnd());
	}
	
	public IEnumerator RocketSpeedTime()
	{
		// Lasts rocketUpgrade + 2 seconds, so upgrade level 1 gives 3 s at speed +10.
		int boost = PlayerPrefs.GetInt("rocketUpgrade", 0) + 2;
		isBoosted = true;
		GameManager.instance.speed += 10;
		yield return new WaitForSeconds(boost);
		GameManager.instance.speed -= 10;
		isBoosted = false;
	}
	
	public void ImpactSoundEffect()
	{
		// Random.Range(0,2) picks index 0 or 1.
		audio.PlayOneShot(SoundManager.instance.charImpact[Random.Range(0,2)]);
	}
	
	public IEnumerator StartLiftCounter()
	{
		Shield.SetActive(true);
		int counter = 2;
		// Lasts about two seconds; it runs only when no shield is up, as isShieldActive is shared
		// with StartShieldCounterDown and a counter that reaches 0 drops the shield for all.
		while(isShieldActive)
		{
			yield return new WaitForSeconds(1f);
			counter-=1;
			if(counter == 0)
			{
				isShieldActive = false;
			}
		}
		Shield.SetActive(false);
	}
	
	public IEnumerator StartShieldCounterDown()
	{
		Shield.SetActive(true);
		// Lasts 15 seconds plus 5 per upgrade level, so level 2 gives 25 s.
		int counter = 15 + PlayerPrefs.GetInt("shieldUpgrade", 0) * 5;
		while(isShieldActive)
		{
			yield return new WaitForSeconds(1f);
			counter-=1;
			// The flag is checked only once per second, so a shield cleared elsewhere hides the
			// Shield object up to a second later.
			if(counter == 0)
			{
				isShieldActive = false;
			}
		}
		Shield.SetActive(false);
	}
}
