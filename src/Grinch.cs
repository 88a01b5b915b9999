/*
 * Runs a chasing character that holds the player's x, plays the run clip by default and can jump
 * from a coroutine. Start rolls GrinchJumps and begins a countdown. After 16 unpaused seconds,
 * GrinchGotTired starts an exit tween whose finish calls DestroyGrinch on the GameManager object.
 * On destruction with music on, the chase music box is switched off and the normal one back on.
 */
using System.Collections;
using UnityEngine;

public class Grinch : MonoBehaviour
{
    public bool isJumping;
    public bool isMovingSide;
    bool isAttached = true;
    public bool isThrowingGift;
    public bool isJumpStarted;
    bool isJumpEnded;
    public Animation grinchAnim;
    public int GrinchJumps;

    private void Start()
    {
        // Integer Random.Range excludes the upper bound, so this yields 1 to 5.
        GrinchJumps = Random.Range(1, 6);

        grinchAnim["jump"].speed = 1.5f;

        StartCoroutine(startGrinchCountDown());
    }

    private void FixedUpdate()
    {
        // When any clip, such as the jump, finishes, the character falls back to running.
        if (!grinchAnim.isPlaying)
        {
            grinchAnim.Play("run");
        }

        Vector3 playerPosition = GameManager.player.gameObject.transform.localPosition;
        // Matches the player's x each physics step, keeps its own height and pins local z to 0.
        transform.localPosition = new Vector3(playerPosition.x, transform.localPosition.y, 0);

    }

    public void ImpactSoundEffect()
    {
        audio.PlayOneShot(SoundManager.instance.charImpact[Random.Range(0, 2)]);
    }

    public IEnumerator Jump()
    {
        isJumping = true;
        isJumpStarted = true;

        grinchAnim.Play("jump");

        // Rises at 5 units per second until local y reaches 3.4, which takes about 0.4 s from 1.4.
        // It then falls at 6 per second and snaps to exactly 1.4. If the chase ends mid-jump, the
        // loop exits with the height left where it was.
        while (isJumping && GameManager.instance.isGrinchChasing)
        {
            if (isJumpStarted)
            {
                if (transform.localPosition.y < 3.4f)
                {
                    transform.Translate(Vector3.up * Time.deltaTime * 5f);
                }
                else
                {
                    isJumpStarted = false;
                    isJumpEnded = true;
                }
            }
            else
            {
                if (isJumpEnded)
                {
                    if (transform.localPosition.y > 1.4)
                    {
                        transform.Translate(Vector3.down * Time.deltaTime * 6f);
                    }
                    else
                    {
                        transform.localPosition = new Vector3(transform.localPosition.x, 1.4f, transform.localPosition.z);
                        isJumpEnded = false;
                        isJumping = false;
                    }
                }
            }
            yield return null;
        }
    }

    private void OnDestroy()
    {
        // A missing MusicMode key counts as music on. The null checks skip music boxes that no
        // longer exist.
        if (PlayerPrefs.GetInt("MusicMode", 1) == 1)
        {
            if (GameManager.instance.GrinchMusicBox != null)
                GameManager.instance.GrinchMusicBox.SetActive(false);
            if (GameManager.instance.MusicBox != null)
                GameManager.instance.MusicBox.SetActive(true);
        }
    }

    public void GrinchGotTired()
    {
        // GetComponentsInChildren includes this object's own components, so the result depends on
        // the order of the TweenPosition components found.
        TweenPosition grinchtp = gameObject.GetComponentsInChildren<TweenPosition>()[1];
        grinchtp.eventReceiver = GameManager.instance.gameObject;
        grinchtp.callWhenFinished = "DestroyGrinch";
        grinchtp.enabled = true;
    }

    public IEnumerator startGrinchCountDown()
    {
        int timer = 0;

        // Whole seconds are counted only while the game is neither over nor paused. Paused
        // stretches wait frame by frame and add nothing, so the exit follows 16 seconds of play.
        while (timer < 16)
        {
            if ((!GameManager.instance.isGameover) && (!GameManager.instance.isGamePaused))
            {
                yield return new WaitForSeconds(1);
                timer++;
            }
            else
            {
                yield return null;
            }
        }

        GrinchGotTired();
    }
}
