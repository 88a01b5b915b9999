/*
 * Each house updates shared throw state on GameManager every frame during play. That state covers
 * which side the player is on relative to it, when the throw meter appears, and where the meter's
 * pointer sits. Gifts set gotHit and run TakeGift for a short particle burst. A house disabled
 * without being hit counts as a miss and raises houseThrowWarning.
 */
using System.Collections;
using UnityEngine;

public class House : MonoBehaviour
{
    public bool isMoving;
    public bool gotHit;

    void OnEnable()
    {
        // Runs on every enable, not just the first, so each reused house clears the shared
        // once-per-house throw flag.
        GameManager.instance.isGiftThrownOnce = false;
    }

    void Update()
    {
        if ((!GameManager.instance.isGameover) && (!GameManager.instance.isGamePaused))
        {
            // The exact comparisons expect the player in lane x 1.5 or -1.5. A house beyond 5 on
            // the opposite side sets isAway, one on the same side sets isNear, and anything else
            // clears both.
            if (((transform.position.x < -5) && (GameManager.player.gameObject.transform.localPosition.x == 1.5f)) ||
                ((transform.position.x > 5) && (GameManager.player.gameObject.transform.localPosition.x == -1.5f)))
            {
                GameManager.instance.isAway = true;
                GameManager.instance.isNear = false;
            }
            else
                if (((transform.position.x < -5) && (GameManager.player.gameObject.transform.localPosition.x == -1.5f)) ||
                    ((transform.position.x > 5) && (GameManager.player.gameObject.transform.localPosition.x == 1.5f)))
                {
                    GameManager.instance.isAway = false;
                    GameManager.instance.isNear = true;
                }
                else
                {
                    GameManager.instance.isAway = false;
                    GameManager.instance.isNear = false;
                }

            if (transform.position.z < 40)
            {
                if (transform.position.z > 35)
                {
                    // The tap sounds only when exactly two unhit houses have been counted since
                    // the last reset, and only as a house passes z 40 to 35.
                    if (GameManager.instance.houseThrowWarning == 2)
                    {
                        GameManager.instance.houseThrowWarning = 0;
                        if (GameManager.instance != null)
                        {
                            GameManager.instance.audio.PlayOneShot(SoundManager.instance.Tap);
                        }
                    }
                    GameManager.instance.ThrowMeter.SetActive(true);

                    if (GameManager.instance.currentLevel == 1 && PlayerPrefs.GetInt("TutorMode", 1) == 1)
                        SpecialCandy.instance.Decoy.SetActive(true);
                }
            }

            // z is mapped from the 35 to 5 span onto 0 to 1. The pointer follows while z is above
            // 5. Past that, the meter and decoy are hidden once the converted value reaches 1.
            float range = GameManager.instance.ConvertRange(35, 5, 0, 1, transform.position.z);
            if (transform.position.z > 5)
            {
                GameManager.instance.ThrowMeter.GetComponent<ThrowMeter>().movePointer(range);
            }
            else
                if (range >= 1)
                {
                    GameManager.instance.ThrowMeter.SetActive(false);
                    SpecialCandy.instance.Decoy.SetActive(false);
                }
        }
    }

    public IEnumerator TakeGift()
    {
        // Emits particles for 0.3 s, then stops.
        GetComponentInChildren<ParticleEmitter>().emit = true;
        yield return new WaitForSeconds(0.3f);
        GetComponentInChildren<ParticleEmitter>().emit = false;
    }

    void OnDisable()
    {
        // Unhit houses add to numOfMisses and to the warning count used by Update.
        if (!gotHit)
        {
            GameManager.instance.numOfMisses++;
            GameManager.instance.houseThrowWarning++;
        }
    }
}
