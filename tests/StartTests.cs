using Xunit;

public class StartTests
{
	[Fact]
	public void ChosenLevelLoadsAndTheArrowKeyChangesLane()
	{
		string shown = Game.Play("tap SelectLevel2", "tap PlayLevel", "wait 3", "key RightArrow", "wait 1");
		Assert.Contains("scene: Level2", shown);
		Assert.Contains("labels: Gifts | x2", shown);
		Assert.Contains("position (1.5, 0.5, 0.0)", shown);
	}
}
