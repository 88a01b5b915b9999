/*
 * Reads and writes saved progress in PlayerPrefs. LevelListManager.OpenStore uses the static
 * instance set in Awake to call InitiateStore, which fills the labels. The candy total is stored
 * as a string.
 */
using UnityEngine;

/// <summary>
/// The store panel: spends saved candy canes and shows the saved upgrade levels.
/// </summary>
public class Store : MonoBehaviour {

	public static Store instance;
	public UILabel healthLabel;
	public UILabel shieldLabel;
	public UILabel accuracyLabel;
	public UILabel sleighLabel;
	public UILabel mysteryGiftsLabel;

	void Awake () {
		instance = this;
	}

	public bool ReduceCandies(long price)
	{
		long candies = long.Parse(PlayerPrefs.GetString("numOfCandies","0"));
		// A price equal to the saved total is allowed and leaves 0. When there are too few
		// candies, nothing is written.
		if(candies < price)
			return false;
		PlayerPrefs.SetString("numOfCandies",(candies-price).ToString());
		return true;
	}

	public void InitiateStore()
	{
		healthLabel.text = "Health " + PlayerPrefs.GetInt("healthUpgrade",0);
		shieldLabel.text = "Shield " + PlayerPrefs.GetInt("shieldUpgrade",0);
		accuracyLabel.text = "Accuracy " + PlayerPrefs.GetInt("accuracyUpgrade",0);
		sleighLabel.text = "Sleigh " + PlayerPrefs.GetInt("rocketUpgrade",0);
		mysteryGiftsLabel.text = PlayerPrefs.GetInt("mysteryGifts",0) == 1 ? "Mystery Gifts Bought" : "Mystery Gifts 10000";
	}
}
