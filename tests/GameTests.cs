/*
 * xUnit checks of the game scripts in the scene that Game.Build makes. Each test taps at chosen
 * times and screen points through Game.Tap, sometimes after presetting plane fields. It then reads
 * labels, counters and marker objects.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// xUnit makes a new instance per test, so each test rebuilds the scene and restarts time at 0.
	/// </summary>
	plane p = Game.Build();

	[Fact]
	public void EnemyHit() {
		Game.Tap(5.3f, 400, 100);
		Assert.Equal(Color.green, p.pro.material.color);
		Game.Tap(7, 0, 600);
		Assert.Equal("1 3 1/10 True", $"{p.scoreLabel.text} {p.ammoLabel.text} {p.labelCell.text} {Game.enemies[0].systems[0].activeSelf}");
	}

	[Fact]
	public void FiringRules() {
		Game.Tap(2, 400, 500);
		Game.Tap(2.5f, 400, 100);
		Game.Tap(3.4f, 400, 100);
		Assert.Equal(2, p.ammo);
	}

	[Fact]
	public void GroundEndsRound() {
		p.hightscore = 0;
		Game.Tap(5.3f, 400, 100);
		Game.Tap(25, 0, 600);
		Assert.True(NGameMenu.Instance.lostPanel.activeSelf);
		Assert.Equal("1", p.highScoreLabel.text);
	}

	[Fact]
	public void NoBombsEndsRound() {
		p.hightscore = 5;
		p.ammo = 0;
		Game.Tap(5.3f, 400, 100);
		Game.Tap(7, 0, 600);
		Assert.Equal("0 5", p.score + " " + p.highScoreLabel.text);
	}

	[Fact]
	public void WinCheckerPutsFiresOut() {
		Game.Tap(5.3f, 400, 100);
		Game.Tap(10.3f, 400, 100);
		Game.Tap(15, 0, 600);
		Assert.Equal(2, p.score);
		Assert.All(Game.enemies, e => Assert.False(e.systems[0].activeSelf));
	}

	[Fact]
	public void Goals() {
		p.score = 150;
		Game.Tap(1, 0, 600);
		Assert.Equal("150/1000", p.labelCell.text);
		Assert.True(p.galki[0].activeSelf && p.galki[1].activeSelf && !p.galki[2].activeSelf);
	}

	[Fact]
	public void GetDown() {
		// This is called before any Step, so no Start has run yet either.
		p.GetDown();
		Assert.False(p.GetComponent<AeroplaneController>().enabled || p.GetComponent<AeroplaneAIControl>().enabled);
	}
}
