/*
 * Names button actions; None is zero, and later members carry explicit numbers.
 */
using UnityEngine;

public enum ButtonType
{
	None,	
	Restart,
	ThrowGiftLeft,
	ThrowGiftRight,
	Continue,
	End,
	Pause,
	SelectLevel,
	/// <summary>
	/// Explicit 14 leaves 8 through 13 unnamed, since SelectLevel is 7.
	/// </summary>
	Exit = 14,
	SoundToggle = 15,
	LoadLevelList = 16,
	candyContinue = 17,
	StoreOpen = 18,
	StoreClose = 19,
	BuyHealth = 20,
	BuyShield = 21,
	BuyAccuracy = 22,	
	BuySleigh = 23,
	GiftClick = 24,
	DialogClose = 25,
	Settings = 26,
	/// <summary>
	/// Value 27 has no name.
	/// </summary>
	ToggleTutorial = 28,	
	TapButton = 29,	
	PlayLevel = 30,
	RightArrow = 31,
	LeftArrow = 32,
	OpenPurchase = 33,
	BuyCandyPack1 = 34,
	ShareGift = 35,
	OpenGiftPanel = 36,
	GiftLocked = 37,
	BuyAllMysteryGifts = 38,
	MusicToggle = 39
	
}
