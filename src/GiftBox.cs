/*
 * Drives a reward box screen. Start hooks the box's scale tween to Finish and picks a wrap texture
 * from giftNo. openBox plays the opening sequence, and ClickGift acts on the revealed reward: it
 * opens a store page for some numbered gifts, or, when isCandyGift is set, grants 500 candy canes
 * once, recorded in PlayerPrefs. InitGift must run before the reveal tween is enabled, because it
 * chooses which element of Gifts becomes currentGiftTween. The static instance is assigned in
 * Start, so it refers to the most recently started box.
 */
using System.Collections;
using UnityEngine;

public class GiftBox : MonoBehaviour
{
    /// <summary>
    /// Null until a box's Start has run.
    /// </summary>
    public static GiftBox instance;
	public Animation giftBox;
    public GameObject Buttons;
    public GameObject InitialText;
    /// <summary>
    /// Reveal tweens indexed by reward. Element 0 goes with giftNo 7, 1 with giftNo 1, 2 with
    /// giftNo 3, 3 with giftNo 2, 4, 5 and 6, and 4 with any candy gift.
    /// </summary>
    public TweenPosition[] Gifts;
    /// <summary>
    /// Start reads elements 0 to 2, chosen by giftNo.
    /// </summary>
    public Texture2D[] giftWrap;
    public TweenScale box;
    /// <summary>
    /// Raised at the start of openBox; nothing in this class lowers it.
    /// </summary>
    public bool isClicked;
    public UILabel giftLabel;
    private TweenPosition currentGiftTween;
    public bool isCandyGift;
    /// <summary>
    /// Selects the reward and the wrap, and forms the PlayerPrefs keys SpecialGift plus this number
    /// and SpecialCandy plus this number.
    /// </summary>
    public int giftNo;

    public void InitGift()
    {
        // Candy gifts bypass the switch, so for them giftNo only affects the wrap and the
        // PlayerPrefs keys.
        if (!isCandyGift)
        {
            // Values 2, 4, 5 and 6 share the coin reveal, label and clip. Values 1, 3 and 7 each
            // have their own tween and voice clip.
            switch (giftNo)
            {
                case 1:
                    currentGiftTween = Gifts[1];
                    giftLabel.text = "You Just Got Doodle Club\nTap to Get it";
                    LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.doodleClubWon);
                    break;
                case 7:
                    currentGiftTween = Gifts[0];
                    giftLabel.text = "You Just Got Monkey Blast\nTap to Get it";
                    LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.monkeyWon);
                    break;
                case 3:
                    currentGiftTween = Gifts[2];
                    giftLabel.text = "You Just Got Zoo Club\nTap to Get it";
                    LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.zooWon);
                    break;
                case 4:
                    currentGiftTween = Gifts[3];
                    giftLabel.text = "You Just Got Free Coins\nTap to Get it";
                    LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.coinWon);
                    break;
                case 5:
                    currentGiftTween = Gifts[3];
                    giftLabel.text = "You Just Got Free Coins\nTap to Get it";
                    LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.coinWon);
                    break;
                case 6:
                    currentGiftTween = Gifts[3];
                    giftLabel.text = "You Just Got Free Coins\nTap to Get it";
                    LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.coinWon);
                    break;
                case 2:
                    currentGiftTween = Gifts[3];
                    giftLabel.text = "You Just Got Free Coins\nTap to Get it";
                    LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.coinWon);
                    break;
            }
        }
        else
        {
            currentGiftTween = Gifts[4];
            giftLabel.text = "You Just Got Free 500 Candy canes\nTap to Get it";
            LevelListManager.instance.gameObject.audio.PlayOneShot(LevelListManager.instance.coinWon);
        }

        currentGiftTween.gameObject.SetActive(true);
    }

    private void Start()
    {
        // The tween calls Finish by name through its event receiver, so renaming Finish would
        // leave the box visible after the scale tween.
        box.eventReceiver = gameObject;
        box.callWhenFinished = "Finish";
        instance = this;

        // giftNo 1, 3 and 6 use wrap 2; giftNo 2 and 5 use wrap 1; giftNo 4 and 7 use wrap 0. The
        // first two mesh renderers under the box always get the same texture, and other values
        // keep the default material.
        switch (giftNo)
        {
            case 1:
            case 3:
            case 6:
                box.GetComponentsInChildren<MeshRenderer>()[0].material.mainTexture = giftWrap[2];
                box.GetComponentsInChildren<MeshRenderer>()[1].material.mainTexture = giftWrap[2];
                break;
            case 2:
            case 5:
                box.GetComponentsInChildren<MeshRenderer>()[0].material.mainTexture = giftWrap[1];
                box.GetComponentsInChildren<MeshRenderer>()[1].material.mainTexture = giftWrap[1];
                break;
            case 4:
            case 7:
                box.GetComponentsInChildren<MeshRenderer>()[0].material.mainTexture = giftWrap[0];
                box.GetComponentsInChildren<MeshRenderer>()[1].material.mainTexture = giftWrap[0];
                break;
        }
    }

    public void Finish()
    {
        box.gameObject.SetActive(false);
    }

    public IEnumerator openBox()
    {
        // Raised before the waits, so code checking it sees the box as opened for the whole 0.8
        // second sequence.
        isClicked = true;

        InitGift();
		giftBox.Play();
        // Writes 2 under SpecialGift plus the gift number as soon as opening starts, before any
        // reveal has played.
        PlayerPrefs.SetInt("SpecialGift" + giftNo, 2);

        // The waits stagger the reveal. At 0.5 s the reward tween moves in. At 0.8 s the box scale
        // tween starts, and its end calls Finish to hide the box, while the buttons replace the
        // intro text.
        yield return new WaitForSeconds(0.5f);

        currentGiftTween.enabled = true;

        yield return new WaitForSeconds(0.3f);

        box.enabled = true;
        InitialText.SetActive(false);
        Buttons.SetActive(true);
    }

    public void ClickGift()
    {
        // Only giftNo 1, 3 and 7 open an external store page, chosen by Android or iPhone
        // platform. Coin gifts, and any other platform, do nothing on click.
        if (!isCandyGift)
        {
            if (giftNo == 1)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenvobex.doodleclub");
                }
                else
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        Application.OpenURL("https://itunes.apple.com/us/app/doodle-club/id590216146?mt=8");
                    }
            }

            if (giftNo == 7)
            {

                if (Application.platform == RuntimePlatform.Android)
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.obnovia.blastmonkeysfree");
                }
                else
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        Application.OpenURL("https://itunes.apple.com/us/app/blast-monkeys-free/id415470906?mt=8");
                    }
            }

            if (giftNo == 3)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenvobex.zooclub");
                }
                else
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        Application.OpenURL("https://itunes.apple.com/us/app/zoo-club/id485510607?mt=8");
                    }
            }
        }
        else
        {
            // The SpecialCandy flag makes the 500 grant one-time. The first click adds the
            // candies, stores 1 and opens the candy popup; any later click only closes the dialog.
            if (PlayerPrefs.GetInt("SpecialCandy" + giftNo, 0) == 0)
            {
                IncreaseCandies(500);
                PlayerPrefs.SetInt("SpecialCandy" + giftNo, 1);
                LevelListManager.instance.OpenPopUpCandy();
            }
            else
            {
                LevelListManager.instance.CloseDialog();
            }
        }
    }

    public void IncreaseCandies(long candies)
    {
        // The count is stored as a string so it can go past int range, and a missing key reads as
        // 0. For example, a stored "1200" plus 500 is saved back as "1700".
        long numOfCandies = long.Parse(PlayerPrefs.GetString("numOfCandies", "0"));
        numOfCandies += candies;
        PlayerPrefs.SetString("numOfCandies", numOfCandies.ToString());
    }
}
