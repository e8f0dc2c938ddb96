using Xunit;

public class StartTests : Play
{
	[Fact]
	public void MenuStartsAndPlayOpensTheLevelScreen()
	{
		Assert.Contains("[Play]", Run("show"));
		string shown = Run("click Play", "show");
		Assert.Contains("[Start]", shown);
		Assert.Contains("[L1] not interactable", shown);
	}
}
