using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void FirstStartSetsTheMenuTextsAndCoins() {
		Engine.Run(1);
		Assert.Equal("", Spiel.menu);
		Assert.Equal("Steering", Spiel.LANG_steuerung);
		Assert.Equal("Ready?", Spiel.LANG_bereit);
		Assert.Equal(30000, GameDataExample.gameCOINS);
	}
}
