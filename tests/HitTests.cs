/*
 * Checks what touching pickups and enemies does in a run: scores and counters, timed power-ups and
 * their labels, form swaps, and the die pause, loss and revive sequence with the items that change
 * it. Each test starts from Play.Fight and moves the clock only through Host.Step and Host.Wait,
 * and Hit touches with the shell before the player.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class HitTests
{
	bool ReviveShown { get { return ReviveManager.getInstance().m_Board.gameObject.activeSelf; } }

	[Fact]
	public void GoodiesScoreByTheirFeatureAndTheHudShowsIt()
	{
		Fight();
		string output = Output(() => Hit("Star1"));
		Assert.Equal(14, GameData._OnceGameMark);
		Assert.Contains("sound g_star", output);
		Assert.Contains("+14", Labels());
		Assert.Equal("14", Go("Mark").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { GameData._TotalEatStars, GameData._NormalEatStars, GameData._NormalOnlyEatStars });
		// The star keeps its object but loses its Body, and a second touch plays no sound, so a
		// goodie is taken only once.
		Assert.Null(Go("Star1/Body"));
		Assert.DoesNotContain("sound", Output(() => Hit("Star1")));
		Hit("Sugar1");
		Assert.Equal(14 + 25, GameData._OnceGameMark);
		Hit("Coin1");
		// Each goodie adds its own amount: 14 for a star, 25 for sugar and 3 for a coin, 42 in
		// all.
		Assert.Equal(14 + 25 + 3, GameData._OnceGameMark);
		Host.Wait(2.1f);
		Assert.Null(Go("Star1"));
	}

	[Fact]
	public void BigMakesThePlayerAGiantForItsTimeThenChangesBackWhereItIs()
	{
		Fight();
		// The height set here must carry over into the giant, which appears on the next step at
		// the same y.
		Player.transform.position = new Vector3(-2, 1, 0);
		Hit("Big1");
		Assert.Equal(1, Loop.CatId);
		Assert.Equal(7, GameData._BigTime);
		Host.Step();
		Assert.Equal("Cat1B(Clone)", Player.name);
		Assert.Equal(1, Player.transform.position.y);
		Assert.Contains("Giant 7.0s", Labels());
		Hit("Star1");
		Assert.Equal(new[] { 1, 1, 0 }, new[] { GameData._BigEatStars, GameData._BigOnlyEatStars, GameData._NormalOnlyEatStars });
		// Moving the giant before its 7 s run out checks that the normal model comes back where
		// the giant was, at y 2.
		Player.transform.position = new Vector3(-2, 2, 0);
		Host.Wait(7.2f);
		Assert.Equal(0, Loop.CatId);
		Assert.Equal("Cat1N(Clone)", Player.name);
		Assert.Equal(2, Player.transform.position.y);
	}

	[Fact]
	public void RunDashesThroughEnemiesForItsDistance()
	{
		Fight();
		Hit("Run1");
		Assert.True(GameData._Running);
		Assert.Equal(80, GameData._RunningLong);
		Host.Step();
		Assert.Contains(Labels(), l => l.StartsWith("Dash 80m"));
		Hit("Bear1");
		Assert.False(PlayerBase.F_Die);
		Assert.False(Go("Bear1").collider.enabled);
		Host.Wait(5.5f);
		Assert.False(GameData._Running);
		// The enemy-free flag is still set after the dash ends, a grace period that the successor
		// test clears by hand.
		Assert.True(GameData._NoEnemys);
	}

	[Fact]
	public void GoldMagnetAndBadRunForTheirTimesAndGoldKeepsBadOff()
	{
		Fight();
		Hit("Gold1");
		Hit("Magnet1");
		Hit("Bad1");
		// Bad stays off because Gold is already active when Bad1 is touched.
		Assert.Equal(new object[] { true, 7f, true, 7f, false }, new object[] { GameData._Gold, GameData._GoldTime, GameData._Magnet, GameData._MagnetTime, GameData._Bad });
		Host.Step();
		Assert.Contains("Gold 7.0s", Labels());
		Host.Wait(7.1f);
		Assert.False(GameData._Gold);
		Assert.False(GameData._Magnet);
		Assert.DoesNotContain(Labels(), l => l.StartsWith("Gold"));
	}

	[Fact]
	public void GoldTurnsNearEnemiesIntoGoodiesAndBadTheReverse()
	{
		Fight();
		GameData._Gold = true;
		GameData._GoldTime = 100;
		GameData._GoldStartTime = Time.time;
		Go("Bird1").transform.position = new Vector3(1, 0, 0);
		Go("Bird2").transform.position = new Vector3(5, 0, 0);
		// Bird1 at x 1 is close enough to turn into a star and Bird2 at x 5 is not; FixedUpdate is
		// sent straight to Bird1, and the change shows after a step.
		Host.Send(Go("Bird1"), "FixedUpdate");
		Host.Step();
		Assert.Null(Go("Bird1"));
		Assert.Single(Object.FindObjectsOfType(typeof(GameSprite)), s => s.name == "Star(Clone)");
		Assert.NotNull(Go("Bird2"));
		GameData._Gold = false;
		GameData._Bad = true;
		GameData._BadTime = 100;
		GameData._BadStartTime = Time.time;
		Go("Coin1").transform.position = new Vector3(1, 0, 0);
		Host.Step();
		Assert.Null(Go("Coin1"));
		Assert.NotNull(Go("Bear(Clone)"));
	}

	[Fact]
	public void AShellItemIsUsedAtTheStartAndAnEnemyBreaksIt()
	{
		Fight(() => { GameData._Item_Shell = true; GameData._Item_Shell_ID = 301; });
		Assert.True(GameData._Shell);
		Assert.Contains("Item301 used", Labels());
		Assert.Contains("sound e_bird", Output(() => Hit("Bird1")));
		Assert.Equal(27, GameData._OnceGameMark);
		Assert.Equal(1, GameData._OnceEatAllEnemysCount);
		// The shell takes the bird, scoring 27 and one eaten enemy, and is gone 0.3 s later with
		// the player still alive.
		Host.Wait(0.3f);
		Assert.False(GameData._Shell);
		Assert.Null(GameObject.FindGameObjectWithTag("Shell"));
		Assert.False(PlayerBase.F_Die);
	}

	[Fact]
	public void AGiantBeatsLowerEnemiesAndAHigherOneIsDeadly()
	{
		Fight();
		Hit("Big1");
		Host.Step();
		Hit("Bird1");
		Assert.False(PlayerBase.F_Die);
		Assert.Equal(5 + 27, GameData._OnceGameMark);
		Hit("Bear1");
		Assert.True(PlayerBase.F_Die);
	}

	[Fact]
	public void ADeadlyHitPausesTheRunThenItIsLostAndRevivalOffered()
	{
		Fight();
		string output = Output(() => Hit("Bird1"));
		Assert.Equal(new[] { true, true, true }, new[] { "sound r_ch_die", "music stopped", "vibrate" }.Select(output.Contains));
		Assert.True(GameData._GameDiePause);
		Transform star = Go("Star1").transform;
		float x = star.position.x;
		Host.Wait(0.9f);
		// Star1 holds its x through the die pause, so sprites stop drifting.
		Assert.Equal(x, star.position.x);
		Host.Wait(0.2f);
		// The loss lands between 0.9 and 1.1 s after the hit, and the revive board about 1 s after
		// that, with the world still frozen.
		Assert.True(GameData._GameLose);
		Assert.False(ReviveShown);
		Host.Wait(1f);
		Assert.True(ReviveShown);
		x = star.position.x;
		Host.Wait(0.5f);
		Assert.Equal(x, star.position.x);
	}

	[Fact]
	public void WithADeathDashItemTheRunDashesBeforeItIsLost()
	{
		Fight(() => GameData._Item_DieRunDistance = 30);
		Hit("Bird1");
		Host.Wait(1.1f);
		Assert.True(GameData._DieRunning);
		Assert.False(GameData._GameLose);
		Host.Wait(4.1f);
		Assert.False(GameData._DieRunning);
		Assert.True(GameData._GameLose);
		Host.Wait(1f);
		Assert.True(ReviveShown);
	}

	[Fact]
	public void ASuccessorItemBringsTheNextCharacterOncePerRun()
	{
		Fight(() => { GameData._Item_DeadNextPlayerID = 2; GameData._Item_DeadNextPlayer_ID = 302; GameData._Item_DeadNextRunningLong = 30; });
		Hit("Bird1");
		Host.Wait(2.2f);
		Assert.Equal("Cat2N(Clone)", Player.name);
		// Character 2 takes over with normal speed 6, against 5 for the default role, and it is
		// dashing with no loss and no revive board.
		Assert.Equal(new object[] { 2, 6f, true, false, false }, new object[] { Loop.PlayerID, GameData._NormalSpeed, GameData._DeadNextRunning, GameData._GameLose, ReviveShown });
		Assert.Contains("Item302 used", Labels());
		Host.Wait(2.3f);
		Assert.False(GameData._DeadNextRunning);
		GameData._NoEnemys = false;
		Hit("Bird2");
		Host.Wait(2.2f);
		Assert.True(ReviveShown);
	}
}
