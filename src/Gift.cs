/*
 * Scores a thrown gift when its trigger collider enters a house. It marks the house as hit so no
 * later gift can score it, updates counters on the shared GameManager, and grades the throw by the
 * gift's local z against a threshold set by the accuracy upgrade. It can also spawn the chaser at
 * the 5th, 15th and so on up to the 95th delivery. If the gift is destroyed without ever scoring,
 * it reports a miss instead. The isHit flag is the only link between the two Unity callbacks.
 */
using UnityEngine;

public class Gift : MonoBehaviour
{
    /// <summary>
    /// Set only when this gift scores on a house; OnDestroy reads it to choose between silence and
    /// a miss report.
    /// </summary>
    private bool isHit;

    private void OnTriggerEnter(Collider other)
    {
        // A house whose gotHit is already set is ignored, so only the first gift to reach a house
        // counts. The flag is set right away so any later overlapping gift sees it.
        if ((other.gameObject.tag == "House") && (!other.GetComponent<House>().gotHit))
        {
            other.GetComponent<House>().gotHit = true;
            GameManager.instance.houseHitEffect();
            GameManager.instance.GiftNumber.GetComponent<TweenScale>().enabled = true;
            GameManager.instance.numOfGiftsSent++;
            isHit = true;
            StartCoroutine(other.gameObject.GetComponent<House>().TakeGift());
            // Each accuracy upgrade level widens the chimney window by 2 units of local z. At
            // level 3 the threshold is 6, so a gift at z 4.5 is a chimney hit and one at z 7 is a
            // plain hit.
            int accuracyBoost = PlayerPrefs.GetInt("accuracyUpgrade", 0) * 2;
            if (transform.localPosition.z < accuracyBoost)
            {
                GameManager.instance.GiftWarn(GiftHitType.ChimneyHit);
                GameManager.instance.numOfChimneyHits++;
                // Integer Random.Range excludes its upper bound, so 0 to 9 gives a voice line on 4
                // rolls in 10, using voice clip 0 or 1.
                int audio_chance = Random.Range(0, 10);
                if (audio_chance < 4)
                    GameManager.player.audio.PlayOneShot(SoundManager.instance.santaVoice[Random.Range(0, 2)]);
                // Dancing starts only when nothing is playing or the Idle clip is active, so any
                // other running clip is left alone.
                if ((!GameManager.player.PlayerAnim.isPlaying) || (GameManager.player.PlayerAnim["Idle"].enabled))
                {
                    int r = Random.Range(0, 2);
                    if (r == 0)
                        GameManager.player.PlayerAnim.Play("Dance1");
                    else
                        GameManager.player.PlayerAnim.Play("Dance2");
                }
            }
            else
                if (transform.localPosition.z < 10)
                {
                    // A gift exactly at the threshold, or at z 10 or beyond, shows no message but
                    // has still been counted as delivered above.
                    if (transform.localPosition.z > accuracyBoost)
                        GameManager.instance.GiftWarn(GiftHitType.Hit);
                }

            // numOfGiftsSent was just incremented, so each case fires once, on reaching that
            // count. While the player is boosted, the spawn for that count is skipped, not
            // deferred.
            switch (GameManager.instance.numOfGiftsSent)
            {
                case 5:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 15:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 25:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 35:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 45:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 55:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 65:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 75:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 85:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
                case 95:

                    if (!GameManager.player.isBoosted)
                        GameManager.instance.SpawnTheGrinch();

                    break;
            }
        }
    }

    private void OnDestroy()
    {
        // Unity calls this on any destruction, scene unload included. A gift that never scored
        // therefore plays the miss clip, shows the Missed warning and adds to numOfMisses.
        if (!isHit)
        {
            GameManager.instance.gameObject.audio.PlayOneShot(SoundManager.instance.houseMiss);
            GameManager.instance.GiftWarn(GiftHitType.Missed);
            GameManager.instance.numOfMisses++;
        }
    }
}
