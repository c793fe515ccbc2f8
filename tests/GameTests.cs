using UnityEngine;
using Xunit;

public class GameTests {
	plane p = Game.Build();

	[Fact]
	public void BombOnEnemyScoresAndComesBack() {
		Game.Tap(5.3f, 400, 100);
		Game.Tap(7, 0, 600);
		Assert.Equal("1 3", p.scoreLabel.text + " " + p.ammoLabel.text);
	}
}
