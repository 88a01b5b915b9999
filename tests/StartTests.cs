/*
 * Checks that play starts on the level list and that Level1 loads and moves the player right on an
 * arrow key.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void LevelListLoadsLevel1AndTheArrowKeyChangesLane()
	{
		Assert.Contains("scene: LevelList", Game.Play());
		string shown = Game.Then("tap SelectLevel1", "tap PlayLevel", "wait 3", "key RightArrow", "wait 1");
		Assert.Contains("scene: Level1", shown);
		Assert.Contains("labels: Gifts | x2", shown);
		Assert.Contains("position (1.5, 0.5, 0.0)", shown);
	}
}
