using UnityEngine;
using Xunit;

// Level 1's road, at speed 10: candy canes in the middle lane at 3 s, a health boost on the left
// at 8 s, two shields on the right at 12 s, a block at 16 s and an overhead bar at 20 s in the
// middle, grinch-away in the middle at 24 s, a fly boost on the left at 28 s, a hole on the
// right at 32 s, the ramp at 38.5 s; a house every 4 s from 4 s on, left first.
public class LevelTests
{
	static readonly string[] none = new string[0];
	static Player player { get { return GameManager.player; } }

	static GameObject Named(string name)
	{
		foreach (GameObject go in Engine.ActiveObjects())
			if (go.name == name) return go;
		return null;
	}

	[Fact]
	public void ArrowKeysChangeLaneJumpAndDuck()
	{
		Assert.Contains("position (1.5, 0.5, 0.0)", Game.Level(none, "key RightArrow", "wait 0.5", "key RightArrow", "wait 0.5"));
		Assert.Contains("position (-1.5, 0.5, 0.0)", Game.Then("key LeftArrow", "wait 0.5", "key LeftArrow", "wait 0.5", "key LeftArrow", "wait 0.5"));
		Game.Then("key UpArrow", "wait 0.3");
		Assert.True(player.transform.localPosition.y > 1.5f);
		Assert.Contains("position (-1.5, 0.5, 0.0)", Game.Then("wait 1"));
		Game.Then("key DownArrow");
		Assert.Equal(1.5f, player.GetComponent<BoxCollider>().size.y);
		Game.Then("wait 0.6");
		Assert.Equal(2f, player.GetComponent<BoxCollider>().size.y);
	}

	// The shields on the right last 20 s with shieldUpgrade=1, past the lift-off at 29.4 s.
	[Fact]
	public void FlyBoostLiftsTheSleighAndBringsItDown()
	{
		Game.Level(new[] { "shieldUpgrade=1" }, "wait 9", "key RightArrow", "wait 0.5", "key RightArrow", "wait 4.5",
			"key LeftArrow", "wait 0.5", "key LeftArrow", "wait 15.5");
		Assert.Equal(7f, player.transform.localPosition.y);
		Assert.Contains(", shield", Game.Then());
		Assert.Contains("position (-1.5, 4.66, 0.0)", Game.Then("wait 5"));
		Assert.Contains("position (-1.5, 0.5, 0.0)", Game.Then("wait 2.5"));
		Assert.False(player.isFly);
	}

	[Theory]
	[InlineData("0", "2.3", "Hit", 1, 0)]
	[InlineData("3", "2.8", "ChimneyHit", 1, 1)]
	[InlineData("0", "2.8", "Hit", 1, 0)]
	[InlineData("0", "3.3", "ChimneyHit", 1, 1)]
	[InlineData("0", "1", "Missed", 0, 0)]
	public void AThrownGiftHitsTheHouseOrMisses(string accuracy, string when, string warning, int delivered, int chimney)
	{
		string shown = Game.Level(new[] { "accuracyUpgrade=" + accuracy }, "wait " + when, "tap ThrowGiftLeft", "wait 1");
		Assert.Contains("| " + warning + "\n", shown);
		Assert.Contains(string.Format("delivered {0}, chimney hits {1}, misses {2}, gifts left 29", delivered, chimney, 1 - delivered), shown);
	}

	[Fact]
	public void NoGiftIsThrownWhenNoHouseIsAheadOnThatSide()
	{
		Assert.Contains("gifts left 30", Game.Level(none, "key LeftArrow", "wait 45", "tap ThrowGiftLeft", "wait 1"));
	}

	[Fact]
	public void HousesSetTheLaneFlagsDriveTheMeterAndCountMisses()
	{
		Game.Level(none, "wait 1");
		Assert.True(GameManager.instance.ThrowMeter.activeSelf);
		Assert.False(GameManager.instance.isNear || GameManager.instance.isAway);
		Game.Then("key LeftArrow", "wait 0.5");
		Assert.True(GameManager.instance.isNear);
		Game.Then("key RightArrow", "wait 0.5", "key RightArrow", "wait 0.5");
		Assert.True(GameManager.instance.isAway);
		Assert.True(GameManager.instance.ThrowMeter.GetComponent<ThrowMeter>().pointer.localPosition.x > -1f);
		Assert.Contains("misses 2,", Game.Then("wait 7.5"));
		Assert.Equal(2, GameManager.instance.houseThrowWarning);
		Game.Then("wait 2.5");
		Assert.Equal(0, GameManager.instance.houseThrowWarning);
	}

	// Five deliveries bring the Grinch; on the right lane the shields keep the player safe.
	static void DeliverFive()
	{
		Game.Level(none, "wait 2.8", "tap ThrowGiftLeft", "wait 4", "tap ThrowGiftRight", "wait 3", "key RightArrow", "wait 1",
			"tap ThrowGiftLeft", "wait 4", "tap ThrowGiftRight", "wait 4", "tap ThrowGiftLeft", "wait 1");
	}

	[Fact]
	public void TheGrinchChasesJumpsTiresAndLeaves()
	{
		DeliverFive();
		Assert.Contains("delivered 5, chimney hits 0, misses 0, gifts left 25, speed 10, Grinch chasing", Game.Then());
		Assert.Contains("music GrinchMusic", Game.Then());
		Assert.Contains("Grinch: position (1.5, 1.4, 0.0)", Game.Then());
		Game.Then("key UpArrow", "wait 0.6");
		Assert.True(GameManager.staticGrinch.transform.localPosition.y > 2f);
		string shown = Game.Then("wait 6", "key LeftArrow", "wait 10");
		Assert.DoesNotContain("Grinch: position", shown);
		Assert.DoesNotContain("Grinch chasing", shown);
		Assert.Contains("music LevelMusic", shown);
	}

	[Fact]
	public void AGrinchAwayBoostSendsTheChasingGrinchOff()
	{
		DeliverFive();
		string shown = Game.Then("key LeftArrow", "wait 6");
		Assert.Contains("| GrinchAwayBoost\n", shown);
		Assert.Contains("speed 10\n", shown);
		Assert.DoesNotContain("Grinch: position", shown);
	}

	[Fact]
	public void PickupsAddCandiesHealthShieldAndSpeed()
	{
		Assert.Contains("candies 5,", Game.Level(new[] { "healthUpgrade=1", "shieldUpgrade=1", "rocketUpgrade=1" }, "wait 3.5"));
		Assert.Contains("health 4,", Game.Then("key LeftArrow", "wait 5"));
		Assert.Null(Named("CandyCane"));
		Game.Then("key RightArrow", "wait 0.5", "key RightArrow", "wait 3.5", "key LeftArrow", "wait 11.6");
		Assert.Contains("health 4, position (0.0, 0.5, 0.0), shield", Game.Then());
		Assert.Contains("speed 20\n", Game.Then());
		Assert.Contains("speed 10\n", Game.Then("wait 3.2"));
		Assert.Contains("shield", Game.Then("wait 4"));
		Assert.DoesNotContain("shield", Game.Then("wait 2"));
	}

	[Fact]
	public void ObstaclesCostHealthAndEndTheGameAndContinueCostsCandies()
	{
		Game.Level(new[] { "numOfCandies=497" }, "wait 16.1");
		Assert.Contains("health 1,", Game.Then());
		Assert.NotEqual(0f, player.mainCamera.localPosition.x);
		string shown = Game.Then("wait 4");
		Assert.Contains("game over", shown);
		Assert.Contains("candyContinue", shown);
		Assert.Contains("Continue : 500", Game.Then("wait 0.1"));
		Assert.Contains("candies 2,", Game.Then("tap candyContinue"));
		Assert.Contains("health 1,", Game.Then());
		Assert.Equal("0", Game.Prefs("numOfCandies"));
		Assert.DoesNotContain("game over", Game.Then("wait 0.5"));
		Assert.Contains("position (-0.36, 0.5, 0.0)", Game.Then("key LeftArrow"));
	}

	[Fact]
	public void AHoleDropsThePlayerAndContinueNeedsFiveHundred()
	{
		string shown = Game.Level(new[] { "numOfCandies=300" }, "wait 14", "key RightArrow", "wait 19");
		Assert.Contains("Continue : 500", shown);
		Assert.True(player.transform.localPosition.y < -3f);
		Assert.Contains("| Insufficient", Game.Then("tap candyContinue"));
		Assert.Contains("game over", Game.Then());
	}

	[Fact]
	public void TheRampLiftsTiltsAndSetsDownAndPassedRoadsGoBack()
	{
		Game.Level(none, "key LeftArrow", "wait 38.6");
		Assert.Contains("position (-1.5, 0.5, 0.0)", Game.Then());
		Assert.True(player.transform.localRotation.x < -0.1f);
		Assert.Contains("position (-1.5, 3.8, 0.0)", Game.Then("wait 0.5"));
		Assert.Contains("position (-1.5, 0.5, 0.0)", Game.Then("wait 1.8"));
		Assert.Equal(0f, player.transform.localRotation.x);
		Assert.Null(Named("Road0"));
		Assert.NotNull(Named("Road10"));
		Game.Then("wait 4");
		Assert.Equal(new Vector3(0, 0, 150).ToString(), Named("Road9").transform.localPosition.ToString());
		Assert.False(Named("Road9").GetComponent<Ramp>().isMoving);
	}

	[Fact]
	public void SceneryScrollsAndTheMapMarkerSlidesToTheLevelPlayed()
	{
		Game.Start();
		Game.Then("tap SelectLevel3", "tap PlayLevel");
		Runanimation reindeer = Host.First<Runanimation>();
		Assert.Equal(1.5f, reindeer.mAnim["run"].speed);
		Assert.True(reindeer.mAnim.isPlaying);
		Assert.NotNull(Host.First<FakeHouse>());
		Game.Then("wait 2");
		Assert.Equal("FakeHouse1", Host.First<FakeHouse>().name);
		Assert.Equal(6.06f, Host.First<WaterMovement>().renderer.material.mainTextureOffset.x, 2);
		Assert.Contains("map marker at (44.8, 30.0, 0.0)", Game.Then("tap Pause", "tap End"));
		Assert.Contains("map marker at (120.0, 30.0, 0.0)", Game.Then("wait 0.5"));
	}
}
