using BELTENIX;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void BootSceneStartsTheGame()
	{
		Boot();
		Assert.NotNull(BeltenixGame.Instance);
		Assert.NotNull(Gameplay.Instance.Hero);
		Assert.Equal("Gameplay", Gameplay.Instance.gameObject.scene.name);
	}
}
