/*
 * Builds each scene in code from its name: Build picks one of two builders, and each builder
 * creates objects through Make and the small helpers below. It then wires those objects into the
 * fields of the managers, panels and player. Objects get the names and tags that Host and the game
 * code match on. Panels start hidden and tweens start stopped, for the game to show or play.
 * Templates for the gift panel, the thrown gift and the Grinch go through Engine.Prefab and are
 * stored on the managers to be instantiated later.
 */
using UnityEngine;

/// <summary>
/// Builds the scenes the game loads by name, as the scene files would: "LevelList" and
/// "Level" plus a number (one layout for every level). Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Any name other than "LevelList" builds the level layout, so every level number, and even an
	/// unknown name, gets the same scene.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "LevelList") LevelList();
		else Level();
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent. The active
	/// flag is applied last.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text, bool active = true)
	{
		UILabel label = Make(name, parent, 0, 0, 0, active).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// Named after its ButtonType, plus its number where it has one.
	static EventManager Button(ButtonType type, GameObject parent, int number = 0)
	{
		// For example, SelectLevel with number 3 is named SelectLevel3, while number 0 gives just
		// SelectLevel. Host's tap command looks buttons up by these names.
		EventManager button = Make(type + (number > 0 ? number.ToString() : ""), parent).AddComponent<EventManager>();
		button.buttonEvent = type;
		button.Levelno = number;
		return button;
	}

	/// <summary>
	/// Turns the behaviour off and returns it. Tweens built this way stay still until something
	/// enables them, and enabling a UITweener restarts it from the start.
	/// </summary>
	static T Off<T>(T behaviour) where T : Behaviour
	{
		behaviour.enabled = false;
		return behaviour;
	}

	/// <summary>
	/// Every clip gets the same length and is registered under its own name, so it can be fetched
	/// as anim[name].
	/// </summary>
	static Animation Anim(GameObject go, float length, params string[] clips)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string clip in clips) anim.AddClip(new AnimationClip { name = clip, length = length }, clip);
		return anim;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// The size is given in x, y and z, and cy raises only the centre. For example, a box 6 high
	/// with cy 3 spans local y 0 to 6.
	/// </summary>
	static BoxCollider Box(GameObject go, float sx, float sy, float sz, float cy = 0)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		box.center = new Vector3(0, cy, 0);
		return box;
	}

	/// <summary>
	/// Returns the hidden panel, which holds a label named name + "Text" and a DialogClose button.
	/// </summary>
	static GameObject Dialog(string name, GameObject ui, string text)
	{
		GameObject dialog = Make(name, ui, 0, 0, 0, false);
		Label(name + "Text", dialog, text);
		Button(ButtonType.DialogClose, dialog);
		return dialog;
	}

	static void LevelList()
	{
		GameObject ui = Make("UI Root", null);
		Make("SoundManager", null).AddComponent<SoundManager>();
		LevelListManager manager = Make("LevelListManager", null).AddComponent<LevelListManager>();
		manager.gameObject.AddComponent<AudioSource>();
		manager.doodleClubWon = Clip("doodleClubWon");
		manager.monkeyWon = Clip("monkeyWon");
		manager.zooWon = Clip("zooWon");
		manager.coinWon = Clip("coinWon");
		// The Music suffix lets Host's report list this object while it is active.
		manager.MusicBox = Make("MenuMusic", null);
		manager.MusicBox.AddComponent<AudioSource>();
		manager.candyLabel = Label("CandyLabel", ui, "").gameObject;

		// Three pages of five levels, and the map with a point for each level.
		GameObject pages = Make("LevelPages", ui);
		// Each page move takes 0.3 seconds once ScrollTo enables the tween.
		manager.levelPages = Off(pages.AddComponent<TweenPosition>());
		manager.levelPages.duration = 0.3f;
		PlayerMiniMap map = Make("MapMarker", ui).AddComponent<PlayerMiniMap>();
		map.levelPos = new Transform[15];
		for (int n = 1; n <= 15; n++)
		{
			// Level n goes on page (n - 1) / 5, with pages pageWidth apart and buttons 150 apart
			// within a page. For example, with the default pageWidth of 960, level 7 sits at x 1 ×
			// 960 + 1 × 150 = 1110.
			Button(ButtonType.SelectLevel, pages, n).transform.localPosition = new Vector3((n - 1) / 5 * manager.pageWidth + (n - 1) % 5 * 150, 0, 0);
			// Map points step 40 per level and alternate between y 30 and 0. For example, level 3
			// is at (120, 30) and level 4 at (160, 0).
			map.levelPos[n - 1] = Make("MapPoint" + n, ui, n * 40, n % 2 * 30).transform;
		}
		Button(ButtonType.LeftArrow, ui);
		Button(ButtonType.RightArrow, ui);
		Button(ButtonType.StoreOpen, ui);
		Button(ButtonType.Settings, ui);
		Button(ButtonType.OpenPurchase, ui);
		// The gift buttons get no ButtonType here. LevelListManager.UnlockGifts sets each one to
		// OpenGiftPanel or GiftLocked when Start runs.
		manager.giftButtons = new EventManager[7];
		for (int n = 1; n <= 7; n++)
		{
			EventManager gift = Make("Gift" + n, ui).AddComponent<EventManager>();
			gift.giftNo = n;
			// Gifts 1, 3 and 7 are the other apps; the rest are candy canes.
			gift.isActualCandy = n != 1 && n != 3 && n != 7;
			manager.giftButtons[n - 1] = gift;
		}

		manager.levelPopUp = Make("LevelPopUp", ui, 0, 0, 0, false);
		PopUpLevel popUp = manager.levelPopUp.AddComponent<PopUpLevel>();
		popUp.Label = Label("LevelLabel", manager.levelPopUp, "").gameObject;
		popUp.Gift = Make("Gift", manager.levelPopUp);
		popUp.Lock = Make("Lock", manager.levelPopUp, 0, 0, 0, false);
		popUp.Medal = Make("Medal", manager.levelPopUp);
		popUp.Background = Make("Background", manager.levelPopUp);
		Button(ButtonType.PlayLevel, manager.levelPopUp);
		Button(ButtonType.DialogClose, manager.levelPopUp);

		manager.insufficientPopUp = Dialog("Insufficient", ui, "Not enough candy canes");
		manager.giftLockedPopUp = Dialog("GiftLockedPopUp", ui, "Buy the mystery gifts to open it");
		manager.candyPopUp = Dialog("CandyPopUp", ui, "500 candy canes added");
		manager.purchasePanel = Dialog("Purchase", ui, "Candy Pack 1");
		Button(ButtonType.BuyCandyPack1, manager.purchasePanel);

		manager.storePanel = Dialog("Store", ui, "Store");
		Store store = manager.storePanel.AddComponent<Store>();
		store.healthLabel = Label("HealthLevel", manager.storePanel, "");
		store.shieldLabel = Label("ShieldLevel", manager.storePanel, "");
		store.accuracyLabel = Label("AccuracyLevel", manager.storePanel, "");
		store.sleighLabel = Label("SleighLevel", manager.storePanel, "");
		store.mysteryGiftsLabel = Label("MysteryGifts", manager.storePanel, "");
		// Adds one buy button per upgrade inside the store panel, each named after its ButtonType.
		foreach (ButtonType buy in new[] { ButtonType.BuyHealth, ButtonType.BuyShield, ButtonType.BuyAccuracy, ButtonType.BuySleigh, ButtonType.BuyAllMysteryGifts })
			Button(buy, manager.storePanel);

		manager.settingsPanel = Dialog("SettingsPanel", ui, "Settings");
		Setting setting = manager.settingsPanel.AddComponent<Setting>();
		// Each toggle is an EventManager button that also carries a UICheckbox, which Host reports
		// as [on] or [off] from startsChecked.
		setting.tutorial = Button(ButtonType.ToggleTutorial, manager.settingsPanel).gameObject.AddComponent<UICheckbox>();
		setting.sound = Button(ButtonType.SoundToggle, manager.settingsPanel).gameObject.AddComponent<UICheckbox>();
		setting.music = Button(ButtonType.MusicToggle, manager.settingsPanel).gameObject.AddComponent<UICheckbox>();

		// The gift panel is a prefab: each gift opens a new one.
		GameObject panel = Engine.Prefab(Make("GiftPanel", null));
		panel.AddComponent<UILabel>();
		GiftBox giftBox = panel.AddComponent<GiftBox>();
		GameObject box = Make("Box", panel);
		giftBox.box = Off(box.AddComponent<TweenScale>());
		giftBox.box.from = Vector3.one;
		giftBox.box.to = Vector3.zero;
		giftBox.box.duration = 0.3f;
		giftBox.giftBox = Anim(box, 0.5f, "BoxOpen");
		Make("Lid", box).AddComponent<MeshRenderer>();
		Make("Wrap", box).AddComponent<MeshRenderer>();
		giftBox.giftWrap = new[] { new Texture2D { name = "WrapRed" }, new Texture2D { name = "WrapGreen" }, new Texture2D { name = "WrapBlue" } };
		giftBox.Gifts = new TweenPosition[5];
		// Gifts[i] pairs with rewards[i] in this order. Each reward object starts hidden, with a
		// stopped tween that raises it to y 100.
		string[] rewards = { "MonkeyBlast", "DoodleClub", "ZooClub", "Coins", "CandyCanes" };
		for (int i = 0; i < 5; i++)
		{
			giftBox.Gifts[i] = Off(Make(rewards[i], panel, 0, 0, 0, false).AddComponent<TweenPosition>());
			giftBox.Gifts[i].to = new Vector3(0, 100, 0);
			giftBox.Gifts[i].duration = 0.3f;
		}
		giftBox.InitialText = Label("InitialText", panel, "Tap the box to open it").gameObject;
		giftBox.giftLabel = Label("GiftLabel", panel, "");
		Button(ButtonType.GiftClick, panel);
		giftBox.Buttons = Make("Buttons", panel, 0, 0, 0, false);
		Button(ButtonType.ShareGift, giftBox.Buttons);
		Button(ButtonType.DialogClose, giftBox.Buttons);
		manager.giftPanelPrefab = panel;
	}

	/// <summary>
	/// Builds a level: the managers and sounds, the HUD and panels, the player with his camera and
	/// throw targets, the prefabs, the road and the scenery.
	/// </summary>
	static void Level()
	{
		GameObject ui = Make("UI Root", null);
		GameManager manager = Make("GameManager", null).AddComponent<GameManager>();
		manager.gameObject.AddComponent<AudioSource>();
		SoundManager sound = Make("SoundManager", null).AddComponent<SoundManager>();
		sound.Tap = Clip("Tap");
		sound.candyCaneEffect = new[] { Clip("candyCane") };
		sound.charImpact = new[] { Clip("impact1"), Clip("impact2") };
		sound.santaVoice = new[] { Clip("hoho1"), Clip("hoho2") };
		sound.giftThrow = Clip("giftThrow");
		sound.grinchGetAway = Clip("grinchGetAway");
		sound.health = Clip("health");
		sound.houseHit = Clip("houseHit");
		sound.houseMiss = Clip("houseMiss");
		sound.playerJump = Clip("playerJump");
		sound.playerLeftRightMove = Clip("move");
		sound.shieldConsume = Clip("shield");
		// LevelMusic starts active. GameManager.Awake hides it when music is off, and
		// SpawnTheGrinch swaps it for GrinchMusic.
		manager.MusicBox = Make("LevelMusic", null);
		manager.GrinchMusicBox = Make("GrinchMusic", null, 0, 0, 0, false);
		manager.candyCanePool = Make("CandyCanePool", null).AddComponent<SpawnPool>();

		SpecialCandy special = Make("SpecialCandy", ui).AddComponent<SpecialCandy>();
		special.Decoy = Label("Decoy", ui, "Tap to throw a gift!", false).gameObject;
		manager.ThrowMeter = Make("ThrowMeter", ui, 0, 0, 0, false);
		manager.ThrowMeter.AddComponent<ThrowMeter>().pointer = Make("Pointer", manager.ThrowMeter).transform;
		manager.GiftNumber = Label("GiftNumber", ui, "Gifts").gameObject;
		Off(manager.GiftNumber.AddComponent<TweenScale>()).duration = 0.3f;
		manager.healthBar = Make("HealthBar", ui);
		Off(manager.healthBar.AddComponent<TweenScale>()).duration = 0.3f;
		Label("Health", manager.healthBar, "");
		manager.warningLabel = Label("Warning", ui, "");
		Button(ButtonType.Pause, ui);
		Button(ButtonType.ThrowGiftLeft, ui);
		Button(ButtonType.ThrowGiftRight, ui);
		manager.pausePanel = Make("PausePanel", ui, 0, 0, 0, false);
		manager.gameOverPanel = Make("GameOverPanel", ui, 0, 0, 0, false);
		Button(ButtonType.Continue, manager.pausePanel);
		// The child label named "Continue : 500" has empty text, so Host's label list leaves it
		// out.
		Label("Continue : 500", Button(ButtonType.candyContinue, manager.gameOverPanel).gameObject, "");
		// Both panels get their own Restart, End and Exit buttons, so these names occur twice.
		// Host's Find takes the first match Engine lists.
		foreach (GameObject panel in new[] { manager.pausePanel, manager.gameOverPanel })
			foreach (ButtonType type in new[] { ButtonType.Restart, ButtonType.End, ButtonType.Exit })
				Button(type, panel);

		// Santa's sleigh on the middle lane, kinematic until he falls.
		GameObject santa = Make("Player", null, 0, 0.5f);
		santa.tag = "Player";
		// The box is 1 by 2 by 1 and centred 0.5 up, so with the player at y 0.5 it spans world y
		// 0 to 2.
		Box(santa, 1, 2, 1, 0.5f);
		Rigidbody body = santa.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.isKinematic = true;
		santa.AddComponent<AudioSource>();
		Player player = santa.AddComponent<Player>();
		player.PlayerAnim = Anim(Make("Santa", santa), 0.5f, "Idle", "Dance1", "Dance2", "TurnLeft", "TurnRight", "JumpStart", "JumpEnd", "Jump");
		player.reindeerAnims = new[] { Anim(Make("Reindeer1", santa), 0.5f, "RunCycle", "RigthTurnR", "LeftTurnR", "JumpStartR"), Anim(Make("Reindeer2", santa), 0.5f, "RunCycle", "RigthTurnR", "LeftTurnR", "JumpStartR") };
		player.FrontBody = Make("FrontBody", santa).transform;
		player.SparkRotator = Make("SparkRotator", santa).transform;
		player.Spark = Anim(Make("Spark", player.SparkRotator.gameObject, 0, 0, 0, false), 0.2f, "Spark");
		player.Shield = Make("Shield", santa, 0, 0, 0, false);
		player.particle = Make("Particle", santa, 0, 0, 0, false);
		player.tweener = Off(Make("Hover", santa).AddComponent<TweenPosition>());
		player.tweener.to = new Vector3(0, 0.3f, 0);
		player.shadow = Make("Shadow", null, 0, 0.01f).transform;
		player.shadow.localScale = Vector3.one * 0.4f;
		player.mainCamera = Make("Camera", null, 0, 4, -8).transform;
		// The throw targets sit 8 to either side: the chimneys high and behind, the normal spots
		// low and ahead.
		player.ChimneyLeft = Make("ChimneyLeft", null, -8, 4, -2).transform;
		player.ChimneyRight = Make("ChimneyRight", null, 8, 4, -2).transform;
		player.NormalLeft = Make("NormalLeft", null, -8, 2, 5).transform;
		player.NormalRight = Make("NormalRight", null, 8, 2, 5).transform;
		player.giftWraps = new[] { new Material(), new Material(), new Material() };

		// GameManager.ThrowGift instantiates this template for each throw and hands the copy to
		// the player as Projectile.
		GameObject gift = Engine.Prefab(Make("Gift", null));
		gift.AddComponent<MeshRenderer>();
		Box(gift, 0.5f, 0.5f, 0.5f);
		gift.AddComponent<Gift>();
		manager.giftPrefab = gift;

		// The Grinch runs in behind; his second tween takes him away.
		GameObject grinch = Engine.Prefab(Make("Grinch", null, 0, 1.4f));
		grinch.tag = "Grinch";
		grinch.AddComponent<AudioSource>();
		GameObject model = Make("GrinchModel", grinch, 0, 0, -10);
		grinch.AddComponent<Grinch>().grinchAnim = Anim(model, 0.5f, "run", "jump", "turnLeft", "turnRight");
		TweenPosition enter = model.AddComponent<TweenPosition>();
		enter.from = new Vector3(0, 0, -10);
		enter.to = new Vector3(0, 0, -3);
		// The leave tween starts where the enter tween ends, at z -3, and runs back to z -30 once
		// it is enabled.
		TweenPosition leave = Off(model.AddComponent<TweenPosition>());
		leave.from = enter.to;
		leave.to = new Vector3(0, 0, -30);
		manager.grinchPrefab = grinch;

		Road(manager);
		for (int i = 0; i < 10; i++)
			Make("FakeHouse" + i, null, i % 2 == 0 ? -20 : 20, 0, 20 * i).AddComponent<FakeHouse>().isMoving = true;
		Make("Water", null, 0, -1, 0).AddComponent<MeshRenderer>().gameObject.AddComponent<WaterMovement>();
		GameObject reindeer = Make("RunningReindeer", null, -25, 0, 10);
		Runanimation run = reindeer.AddComponent<Runanimation>();
		run.mAnim = Anim(reindeer, 1f, "run");
		run.run = run.mAnim["run"].clip;
		run.speedChanger = 1.5f;
	}

	/// <summary>
	/// Twelve road segments 40 apart, built from the far end so the nearest house updates last.
	/// Lanes are x -1.5, 0 and 1.5; houses stand at x -8 or 8.
	/// </summary>
	static void Road(GameManager manager)
	{
		// Segment i sits at z 40 × (i + 1), so Road0 is at 40 and Road11 at 480. Its house stands
		// at x -8 for even i and 8 for odd i.
		for (int i = 11; i >= 0; i--)
		{
			GameObject road = Make("Road" + i, null, 0, 0, 40 * (i + 1));
			Ramp ramp = road.AddComponent<Ramp>();
			ramp.isMoving = true;
			GameObject house = Make("House" + i, road, i % 2 == 0 ? -8 : 8);
			house.tag = "House";
			// The box is 6 by 6 by 8 and raised by 3, so the house rests on its road from y 0 to
			// 6.
			Box(house, 6, 6, 8, 3);
			house.AddComponent<House>().isMoving = true;
			Make("Smoke", house).AddComponent<ParticleEmitter>();
			// Segments 8, 10 and 11 hold nothing but their house.
			switch (i)
			{
				case 0:
					// Places three candies in the middle lane at z -10, -8 and -6; only the last
					// one is special.
					for (int c = 0; c < 3; c++) Candy(road, 0, -10 + 2 * c, c == 2);
					break;
				case 1: Boost(road, -1.5f, BoostsTypes.HealthBoost); break;
				case 2: Boost(road, 1.5f, BoostsTypes.ShieldBoost); Boost(road, 1.5f, BoostsTypes.ShieldBoost, 5); break;
				case 3: Hurdle(road, 0, 0.5f); break;
				case 4: Hurdle(road, 0, 2.2f); break;
				case 5: Boost(road, 0, BoostsTypes.GrinchAwayBoost); break;
				case 6: Boost(road, -1.5f, BoostsTypes.FlyBoost); break;
				case 7: Hurdle(road, 1.5f, 0, true); break;
				case 9:
					// The ramp is the custom segment: it parks ahead when passed.
					ramp.isCustom = true;
					ramp.range = 40;
					// The start block is 15 before the segment's origin and the end block 5 past
					// it. Each block is 5 wide, so it covers all three lanes.
					ramp.rampStart = Make("RampStart", road, 0, 0, -15);
					Box(ramp.rampStart, 5, 3, 2, 1.5f);
					ramp.rampStart.AddComponent<RampStart>();
					ramp.rampEnd = Make("RampEnd", road, 0, 0, 5);
					Box(ramp.rampEnd, 5, 6, 2, 3);
					ramp.rampEnd.AddComponent<RampEnd>();
					break;
			}
		}
	}

	static void Candy(GameObject road, float lane, float z, bool special)
	{
		GameObject candy = Make("CandyCane", road, lane, 0.5f, z);
		candy.tag = "Candy";
		Box(candy, 1, 1, 1);
		candy.AddComponent<CandyCanes>().isSpecial = special;
	}

	static void Boost(GameObject road, float lane, BoostsTypes type, float z = 0)
	{
		// The object takes its BoostsTypes name, so the two shield boosts on Road2 share the name
		// ShieldBoost.
		GameObject boost = Make(type.ToString(), road, lane, 0.5f, z);
		boost.tag = "Boost";
		Box(boost, 1, 1, 1);
		boost.AddComponent<Boosts>().type = type;
	}

	// A block on the ground (y 0.5) is jumped, one overhead (y 2.2) is ducked; a hole is a deep pit.
	static void Hurdle(GameObject road, float lane, float y, bool hole = false)
	{
		GameObject obstacle = Make(hole ? "Hole" : "Obstacle", road, lane, y);
		// A hole's box is 2000 high and centred on its origin, so it reaches far above and below
		// the road.
		Box(obstacle, 1, hole ? 2000 : 1, 1, 0);
		obstacle.AddComponent<Obstacle>().isHole = hole;
	}
}
