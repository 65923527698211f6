/*
 * Checks the run itself: the intro handing over to the player, the values Init derives from the
 * role and items, dash items, the tap rise, sprite drift, magnet pull, effects that follow the
 * player, timed ends and end-of-run totals. Steps are 0.02 s, which the drift and magnet numbers
 * below assume.
 */
using UnityEngine;
using Xunit;
using static Play;

public class RunTests
{
	[Fact]
	public void TheRunStartsOnceTheIntroHasPlayedAndTheDistanceGrows()
	{
		// Calling Scenes.Fight after Play.Menu skips Fight's item reset and intro wait, so the
		// intro can be watched.
		Menu();
		Scenes.Fight();
		Host.Wait(0.5f);
		Assert.NotNull(Go("Cat1H(Clone)"));
		Assert.Null(Player);
		Host.Wait(1.1f);
		Assert.True(GameData._GameStart);
		Assert.Null(Go("Cat1H(Clone)"));
		Assert.Equal("Cat1N(Clone)", Player.name);
		Assert.Same(Player, Go("UpButton").GetComponent<up>().cat);
		Assert.NotNull(Go("Pet1(Clone)"));
		float distance = GameData._OnceDistance;
		Host.Wait(1f);
		// At normal speed 5, one second adds 5 m, checked to 2 decimal places.
		Assert.Equal(distance + 5, GameData._OnceDistance, 2);
	}

	[Fact]
	public void InitTakesTheRoleAndTheItemsOverTheirDefaults()
	{
		Fight(() => { GameData._Item_RunDistance = 100; GameData._m_Item_RunDistance = 30; GameData._m_Item_MagnetTime = 4; });
		// Fight's reset does not cover _m_Item_RunDistance, so it is zeroed here for later tests.
		GameData._m_Item_RunDistance = 0;
		Assert.Equal(120, GameData._RunningPlus);
		Assert.Equal(5, GameData._MagnetPlayerPlus);
		Assert.Equal(2, GameData._GoldTimePlus);
		Assert.Equal(new object[] { 5f, 15f, 2, "r_ch_up" }, new object[] { GameData._NormalSpeed, GameData._RunSpeed, GameData._PlayerLevel, GameData._UpSound });
	}

	[Fact]
	public void ABeginDashItemDashesFromTheStartForItsDistance()
	{
		Fight(() => GameData._Item_BeginRunDistance = 30);
		Assert.True(GameData._BeginRunning);
		Assert.NotNull(Go("RunEffect(Clone)"));
		Host.Wait(3.6f);
		Assert.False(GameData._BeginRunning);
		Assert.Null(Go("RunEffect(Clone)"));
		// The 30 begin dash ends within 3.6 s having covered 60 to 60.5 m, and the enemy-free time
		// lasts about 2 s more.
		Assert.InRange(GameData._OnceDistance - GameData._RunningStartMeters, 60, 60.5f);
		Assert.True(GameData._NoEnemys);
		Host.Wait(2.1f);
		Assert.False(GameData._NoEnemys);
	}

	[Fact]
	public void ATapRisesAndTheRiseDecaysDownToMaxDownSpeed()
	{
		Fight();
		// Gravity is set first so the tap's change to -60 is visible; two steps in, the rise is
		// 4.1 * 0.8 less 30 * 0.02, and by 0.54 s it has reached the -10 floor.
		Physics.gravity = new Vector3(0, -15, 0);
		Host.FingerDown(Go("UpButton"));
		Assert.Equal(-60, Physics.gravity.y);
		Host.Wait(0.04f);
		Assert.Equal(4.1f * 0.8f - 30 * 0.02f, Player.rigidbody.velocity.y, 3);
		Host.Wait(0.5f);
		Assert.Equal(-10, Player.rigidbody.velocity.y);
	}

	[Fact]
	public void TapsCountOnlyInARunUnderWay()
	{
		Menu();
		Scenes.Fight();
		Host.Wait(0.5f);
		// An empty capture means the tap was ignored, as it is during the intro, the die pause, a
		// loss or the revive board.
		string Tap() => Output(() => Host.FingerDown(Go("UpButton")));
		Assert.Equal(string.Empty, Tap());
		Host.Wait(1.5f);
		GameData._GameDiePause = true;
		Assert.Equal(string.Empty, Tap());
		GameData._GameDiePause = false;
		GameData._GameLose = true;
		Assert.Equal(string.Empty, Tap());
		GameData._GameLose = false;
		ReviveManager.getInstance().Show(true);
		Assert.Equal(string.Empty, Tap());
		ReviveManager.getInstance().Show(false);
		Assert.Contains("sound r_ch_up", Tap());
	}

	[Fact]
	public void SpritesDriftLeftFasterInADashAndGoPastTheEdge()
	{
		Fight();
		Transform bird = Go("Bird1").transform;
		float x = bird.position.x;
		Host.Step();
		Assert.Equal(x - 0.1f, bird.position.x, 3);
		GameData.Running(GameData.RUNNING_TYPE.RUNNING);
		GameData._RunningLong = 1000;
		Host.Step();
		// One step moves the bird 0.1 at speed 5, and a dash raises that to 0.4.
		Assert.Equal(x - 0.4f, bird.position.x, 3);
		bird.position = new Vector3(-9.8f, 0, 0);
		Host.Step();
		Assert.Null(Go("Bird1"));
	}

	[Fact]
	public void AMagnetPullsNearGoodiesButNotEnemies()
	{
		Fight();
		GameData._Magnet = true;
		GameData._MagnetTime = 100;
		GameData._MagnetStartTime = Time.time;
		foreach(string name in new[] { "Star1", "Bird1", "Sugar1" }) Go(name).transform.position = new Vector3(name == "Sugar1" ? 10 : 2, 0, 0);
		Host.Step();
		// The star's 2 - 4 * 0.02 * 7 = 1.44 is the pull alone; the bird only drifts 0.1, and
		// sugar at 10 is beyond the pull.
		Assert.Equal(2 - 4 * 0.02f * 7, Go("Star1").transform.position.x, 3);
		Assert.Equal(1.9f, Go("Bird1").transform.position.x, 3);
		Assert.Equal(9.9f, Go("Sugar1").transform.position.x, 3);
	}

	[Fact]
	public void EffectsFollowThePlayerAndTakeItsForm()
	{
		Fight();
		GameData._Shell = true;
		GameData._Magnet = true;
		GameData._MagnetTime = 0.5f;
		GameData._MagnetStartTime = Time.time;
		Host.Step();
		Player.transform.position = new Vector3(-2, 3, 0);
		Host.Step();
		Assert.Equal(3, Go("MagnetEffect(Clone)").transform.position.y);
		Assert.Equal(3, Go("ShellEffect(Clone)").transform.position.y);
		Assert.True(Go("ShellEffect(Clone)").collider.enabled);
		// Turning giant swaps the effects for their _B versions, and under enemy-free the shell's
		// collider is off.
		Hit("Big1");
		GameData._NoEnemys = true;
		GameData._NoEnemysStartTime = Time.time;
		Host.Wait(0.1f);
		Assert.Null(Go("ShellEffect(Clone)"));
		Assert.False(Go("ShellEffect_B(Clone)").collider.enabled);
		Assert.NotNull(Go("MagnetEffect_B(Clone)"));
		Host.Wait(0.5f);
		Assert.False(GameData._Magnet);
		Assert.Null(GameObject.FindGameObjectWithTag("Magnet"));
	}

	[Fact]
	public void TheEnemyFreePeriodAndATimedShellEnd()
	{
		Fight();
		Hit("Shell1");
		Assert.Equal(new object[] { true, 9f }, new object[] { GameData._Shell, GameData._ShellTime });
		GameData._ShellTime = 0.5f;
		GameData._NoEnemys = true;
		GameData._NoEnemysStartTime = Time.time;
		Host.Wait(0.6f);
		Assert.False(GameData._Shell);
		// The shell, shortened to 0.5 s, ends while the enemy-free time of about 2 s runs on.
		Assert.True(GameData._NoEnemys);
		Host.Wait(1.5f);
		Assert.False(GameData._NoEnemys);
	}

	[Fact]
	public void TotalsAddTheirBonuses()
	{
		// No scene is needed, because the totals read only GameData statics.
		GameData._OnceDistance = 100;
		GameData._OnceGameMark = 500;
		GameData._StartMarkPlus = GameData._PetMarkPlus = 0.1f;
		GameData._GoldPlus = 0.5f;
		Assert.Equal(1200 + 600, Loop.CalculateGameTotalMark());
		Assert.Equal(75, Loop.CalculateGameTotalGolds());
	}

	[Fact]
	public void TestHidesItsBodyThenShowsItsParticles()
	{
		Fight();
		Transform test = Go("Test").transform;
		Assert.True(test.FindChild("Body").gameObject.activeSelf);
		Host.Step();
		// The body is hidden after the first step, and the particles show within 1 s.
		Assert.False(test.FindChild("Body").gameObject.activeSelf);
		Assert.False(test.FindChild("Particles").gameObject.activeSelf);
		Host.Wait(1f);
		Assert.True(test.FindChild("Particles").gameObject.activeSelf);
	}
}
