/*
 * Routes UI button clicks to game, level-list and store actions, chosen by the buttonEvent value
 * set on each button. Most cases call a singleton (GameManager, LevelListManager, Store, GiftBox)
 * and read or write PlayerPrefs. PlayerPrefs holds the selected level, the saved candy count as a
 * string, upgrade levels and on/off settings. A SelectLevel click stores its level number under
 * currentLevel, which a later PlayLevel click reads to load the scene.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {

	/// <summary>
	/// Picks which branch of OnClick runs for this button; a candyContinue button also has its
	/// label set in Start.
	/// </summary>
	public ButtonType buttonEvent;
	/// <summary>
	/// Saved as currentLevel when a SelectLevel button is clicked.
	/// </summary>
	public int Levelno;
	/// <summary>
	/// Only OpenGiftPanel buttons read this and isActualCandy, passing both on to the panel.
	/// </summary>
	public int giftNo;

	public bool isActualCandy=true;

	// Use this for initialization
	void Start () {
	// Sets the price text on the first child UILabel; a failed purchase in OnClick later replaces
	// it with red text.
	if(buttonEvent==ButtonType.candyContinue)
	{
			this.gameObject.GetComponentInChildren<UILabel>().text = "Continue : 500";
			this.gameObject.GetComponentInChildren<UILabel>().color = Color.black;
	}
	
	}
	
	void OnClick()
	{
		switch(buttonEvent)
		{	
		case ButtonType.None:
			break;
		// Ends the running session before reloading the scene named Level plus GameManager's
		// current level.
		case ButtonType.Restart:
			GameManager.instance.GameEnd();
			Application.LoadLevel("Level"+GameManager.instance.currentLevel);
			break;
		case ButtonType.ThrowGiftLeft:
			GameManager.instance.ThrowGift(true);
			break;
		case ButtonType.ThrowGiftRight:
			GameManager.instance.ThrowGift(false);
			break;
		case ButtonType.Continue:
			GameManager.instance.ResumeGame();
			break;
		case ButtonType.End:
			GameManager.instance.GameEnd();
			Application.LoadLevel("LevelList");
			break;
		case ButtonType.Pause:
			GameManager.instance.PauseGame();
			break;
		case ButtonType.Exit:
			GameManager.instance.GameEnd();
			Application.Quit();
			break;
		case ButtonType.PlayLevel:
			// Reads the level stored by SelectLevel, falling back to 1 when none is saved.
			Application.LoadLevel("Level"+PlayerPrefs.GetInt("currentLevel",1));
			break;
		case ButtonType.LoadLevelList:
			Application.LoadLevel("LevelList");
			break;
		case ButtonType.SelectLevel:
			PlayerPrefs.SetInt("currentLevel",Levelno);
			LevelListManager.instance.OpenLevelPopUp();
			break;
		case ButtonType.candyContinue:		
			// The 500-candy price comes first from the saved total, then any shortfall from the
			// session count. For example, saved 200 and session 400 make 600, so the saved total
			// drops to 0 and 300 leaves the session, leaving 100.
			long candies = long.Parse(PlayerPrefs.GetString("numOfCandies","0"));
			if(candies>=500)
			{
				candies = candies-500;
				PlayerPrefs.SetString("numOfCandies",candies.ToString());
				GameManager.instance.ContinueGame();
			}else if(candies+GameManager.instance.numOfCandies>=500)
			{
				// Reuses candies to hold the shortfall still owed once the saved total is spent.
				candies = 500-candies;
				PlayerPrefs.SetString("numOfCandies","0");
				GameManager.instance.numOfCandies-=candies;
				GameManager.instance.ContinueGame();
			}else
			{
				this.gameObject.GetComponentInChildren<UILabel>().text = "Insufficient";
				this.gameObject.GetComponentInChildren<UILabel>().color = Color.red;
			}
		break;
		case ButtonType.BuyAccuracy:
			// Each upgrade has four paid levels, and the price grows with the next level: here
			// 2000, 4000, 6000, then 8000. The store and candy label refresh only when
			// ReduceCandies returns true.
			int accuracyLevel =PlayerPrefs.GetInt("accuracyUpgrade",0);
			if(accuracyLevel<4)
			{
			if(Store.instance.ReduceCandies((accuracyLevel+1)*2000))
			{
				PlayerPrefs.SetInt("accuracyUpgrade",accuracyLevel+1);
				Store.instance.InitiateStore();
				LevelListManager.instance.candyLabel.GetComponent<UILabel>().text = PlayerPrefs.GetString("numOfCandies","0");
			}
			else
			{
				LevelListManager.instance.OpenPopInsufficient();
			}
			}
			break;
		case ButtonType.BuyHealth:
			// Same scheme, priced at 1000 per level step.
			int healthLevel =PlayerPrefs.GetInt("healthUpgrade",0);
			if(healthLevel<4)	
			{
			if(Store.instance.ReduceCandies((healthLevel+1)*1000))
			{
				PlayerPrefs.SetInt("healthUpgrade",healthLevel+1);
				Store.instance.InitiateStore();
				LevelListManager.instance.candyLabel.GetComponent<UILabel>().text = PlayerPrefs.GetString("numOfCandies","0");
			}
			else
			{
				LevelListManager.instance.OpenPopInsufficient();
			}
			}
			break;
		case ButtonType.BuyShield:
			// Same scheme, priced at 1500 per level step.
			int shieldLevel =PlayerPrefs.GetInt("shieldUpgrade",0);
			if(shieldLevel<4)	
			{
			if(Store.instance.ReduceCandies((shieldLevel+1)*1500))
			{
				PlayerPrefs.SetInt("shieldUpgrade",shieldLevel+1);
				Store.instance.InitiateStore();
				LevelListManager.instance.candyLabel.GetComponent<UILabel>().text = PlayerPrefs.GetString("numOfCandies","0");
			}
			else
			{
				LevelListManager.instance.OpenPopInsufficient();
			}
			}
			break;
		case ButtonType.BuySleigh:
			// Sleigh levels are kept under the rocketUpgrade key, priced at 1000 per step.
			int sleighLevel =PlayerPrefs.GetInt("rocketUpgrade",0);
			if(sleighLevel<4)	
			{	
			if(Store.instance.ReduceCandies((sleighLevel+1)*1000))
			{
				PlayerPrefs.SetInt("rocketUpgrade",sleighLevel+1);
				Store.instance.InitiateStore();
				LevelListManager.instance.candyLabel.GetComponent<UILabel>().text = PlayerPrefs.GetString("numOfCandies","0");
			}
			else
			{
				LevelListManager.instance.OpenPopInsufficient();
			}
			}
			break;
		case ButtonType.BuyAllMysteryGifts:
			// One-time purchase: once mysteryGifts is 1, the click does nothing.
			int isBought =PlayerPrefs.GetInt("mysteryGifts",0);
			if(isBought==0)	
			{	
			if(Store.instance.ReduceCandies(10000))
			{
				PlayerPrefs.SetInt("mysteryGifts",1);
				Store.instance.InitiateStore();
				LevelListManager.instance.candyLabel.GetComponent<UILabel>().text = PlayerPrefs.GetString("numOfCandies","0");
				// Writes 3 to each key from SpecialGift1 through SpecialGift7 before UnlockGifts
				// runs.
				for(int counter=1;counter<=7;counter++)
				{
				PlayerPrefs.SetInt("SpecialGift"+counter,3);
				}
				LevelListManager.instance.UnlockGifts();
			}
			else
			{
				LevelListManager.instance.OpenPopInsufficient();
			}
			}
			break;
		case ButtonType.StoreOpen:
			LevelListManager.instance.OpenStore();
			break;
		case ButtonType.GiftClick:
			// The first click starts the box-opening coroutine on this button's object; later
			// clicks go to ClickGift.
			if(GiftBox.instance.isClicked==false)
			StartCoroutine(GiftBox.instance.openBox());
			else
			GiftBox.instance.ClickGift();
			break;
		case ButtonType.DialogClose:
			// Clears the store flag before CloseDialog runs.
			if(LevelListManager.instance.isStore)
			{
				LevelListManager.instance.isStore=false;
			}
			LevelListManager.instance.CloseDialog();
			break;
		case ButtonType.Settings:
			LevelListManager.instance.OpenSettings();
			break;
		case ButtonType.ToggleTutorial:
			// Each toggle flips a PlayerPrefs flag that defaults to 1 and mirrors the new state in
			// the checkbox's startsChecked.
			if(PlayerPrefs.GetInt("TutorMode",1)==1)
			{
			PlayerPrefs.SetInt("TutorMode",0);
			this.gameObject.GetComponent<UICheckbox>().startsChecked=false;	
			}
			else
			{
			PlayerPrefs.SetInt("TutorMode",1);
			this.gameObject.GetComponent<UICheckbox>().startsChecked=true;	
			}
			break;
		case ButtonType.SoundToggle:
			if(PlayerPrefs.GetInt("SoundMode",1)==1)
			{
			PlayerPrefs.SetInt("SoundMode",0);
			this.gameObject.GetComponent<UICheckbox>().startsChecked=false;	
			}
			else
			{
			PlayerPrefs.SetInt("SoundMode",1);
			this.gameObject.GetComponent<UICheckbox>().startsChecked=true;	
			}
		
			break;
		case ButtonType.MusicToggle:
			if(PlayerPrefs.GetInt("MusicMode",1)==1)
			{
			PlayerPrefs.SetInt("MusicMode",0);
			this.gameObject.GetComponent<UICheckbox>().startsChecked=false;	
			}
			else
			{
			PlayerPrefs.SetInt("MusicMode",1);
			this.gameObject.GetComponent<UICheckbox>().startsChecked=true;	
			}
			// Runs after MusicMode has been written.
			LevelListManager.instance.ToggleMusic();
			
			break;
		case ButtonType.TapButton: break;
		case ButtonType.RightArrow:
			// Pages run from 1 to 3; the pre-increment updates currentPage before it is passed to
			// the scroll call.
			if(LevelListManager.instance.currentPage!=3)
			LevelListManager.instance.ScrollRightNow(++LevelListManager.instance.currentPage);
			break;
		case ButtonType.LeftArrow:
			// Stops at page 1; the pre-decrement stores the new page before scrolling.
			if(LevelListManager.instance.currentPage!=1)
			LevelListManager.instance.ScrollLeftNow(--LevelListManager.instance.currentPage);
			break;
		case ButtonType.OpenPurchase:
			LevelListManager.instance.OpenPurchase();
			break;
		case ButtonType.BuyCandyPack1:
			break;
		case ButtonType.ShareGift:
			break;
		case ButtonType.OpenGiftPanel:
			LevelListManager.instance.OpenGiftPanel("Gift Unlocked!", giftNo,isActualCandy);
			break;
		case ButtonType.GiftLocked:
			LevelListManager.instance.OpenPopUp();
			break;
		}
	}
}
