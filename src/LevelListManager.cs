using UnityEngine;

/// <summary>
/// Runs the level list: the candy total, the level pages, the dialogs (level popup, store,
/// settings, purchase, gift popups and the gift panel), the gift buttons and the menu music.
/// </summary>
public class LevelListManager : MonoBehaviour {

	public static LevelListManager instance;
	public AudioClip doodleClubWon;
	public AudioClip monkeyWon;
	public AudioClip zooWon;
	public AudioClip coinWon;
	public GameObject candyLabel;
	public bool isStore;
	public int currentPage = 1;
	public TweenPosition levelPages;
	public float pageWidth = 960f;
	public GameObject levelPopUp;
	public GameObject insufficientPopUp;
	public GameObject storePanel;
	public GameObject settingsPanel;
	public GameObject purchasePanel;
	public GameObject giftLockedPopUp;
	public GameObject candyPopUp;
	public GameObject giftPanelPrefab;
	public GameObject MusicBox;
	public EventManager[] giftButtons;
	GameObject giftPanel;

	void Awake () {
		instance = this;
	}

	void Start () {
		candyLabel.GetComponent<UILabel>().text = PlayerPrefs.GetString("numOfCandies","0");
		UnlockGifts();
		ToggleMusic();
	}

	public void OpenLevelPopUp()
	{
		levelPopUp.GetComponent<PopUpLevel>().Label.GetComponent<UILabel>().text = "Level " + PlayerPrefs.GetInt("currentLevel",1);
		levelPopUp.SetActive(true);
	}

	public void OpenPopInsufficient()
	{
		insufficientPopUp.SetActive(true);
	}

	public void OpenStore()
	{
		isStore = true;
		storePanel.SetActive(true);
		Store.instance.InitiateStore();
	}

	public void OpenSettings()
	{
		settingsPanel.SetActive(true);
	}

	public void OpenPurchase()
	{
		purchasePanel.SetActive(true);
	}

	// A gift that is still locked.
	public void OpenPopUp()
	{
		giftLockedPopUp.SetActive(true);
	}

	// Candy canes were granted.
	public void OpenPopUpCandy()
	{
		candyLabel.GetComponent<UILabel>().text = PlayerPrefs.GetString("numOfCandies","0");
		candyPopUp.SetActive(true);
	}

	public void CloseDialog()
	{
		levelPopUp.SetActive(false);
		insufficientPopUp.SetActive(false);
		storePanel.SetActive(false);
		settingsPanel.SetActive(false);
		purchasePanel.SetActive(false);
		giftLockedPopUp.SetActive(false);
		candyPopUp.SetActive(false);
		if(giftPanel != null)
			Destroy(giftPanel);
	}

	/// <summary>
	/// Each gift panel is new, so its box is closed and its GiftBox starts with this gift.
	/// </summary>
	public void OpenGiftPanel(string title, int giftNo, bool isCandy)
	{
		giftPanel = (GameObject)Instantiate(giftPanelPrefab);
		giftPanel.GetComponent<UILabel>().text = title;
		GiftBox box = giftPanel.GetComponent<GiftBox>();
		box.giftNo = giftNo;
		box.isCandyGift = isCandy;
	}

	public void ScrollRightNow(int page)
	{
		ScrollTo(page);
	}

	public void ScrollLeftNow(int page)
	{
		ScrollTo(page);
	}

	void ScrollTo(int page)
	{
		levelPages.from = levelPages.transform.localPosition;
		levelPages.to = new Vector3(-(page - 1) * pageWidth, 0, 0);
		levelPages.enabled = false;
		levelPages.enabled = true;
	}

	public void ToggleMusic()
	{
		MusicBox.SetActive(PlayerPrefs.GetInt("MusicMode",1)==1);
	}

	// Gift n opens once "SpecialGift"+n is above 0.
	public void UnlockGifts()
	{
		for(int n = 1; n <= giftButtons.Length; n++)
			giftButtons[n - 1].buttonEvent = PlayerPrefs.GetInt("SpecialGift" + n, 0) > 0 ? ButtonType.OpenGiftPanel : ButtonType.GiftLocked;
	}
}
