/*
 * Checks the three growth tasks on the menu: finish markers and their rolling animation, skipping
 * a task with diamonds or a store payment, the task gift whose needed count rises, a run finishing
 * the bird task, and the tips board's callbacks. Saved state is checked by reloading PlayerData or
 * by reading PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class TaskTests
{
	MainGameBoard Board { get { return MainGameManager.getInstance().m_Board; } }
	/// <summary>
	/// This Player is the save data and hides Play.Player, the tagged game object.
	/// </summary>
	PlayerData Player { get { return PlayerData.getInstance(); } }

	[Fact]
	public void TaskItemsShowWhetherTheirTaskIsFinishedAndRollInTurn()
	{
		Menu();
		Player.m_GrowSilverTaskState = TASKSTATE.finish;
		Board.ReFreshTask();
		Assert.Equal(new[] { false, true, false }, Board.m_TaskItemList.Select(i => i.m_FinishObj.activeSelf));
		// A finished task's item ignores clicks.
		Assert.False(Click("TaskItem1"));
		Board.ReFreshTaskAnimation();
		Host.Wait(0.2f);
		// The roll turns the items one after another: the first at 0.2 s and the second by 0.5 s.
		Assert.Equal(new[] { true, false, false }, Board.m_TaskItemList.Select(i => i.transform.eulerAngles.x > 0));
		Host.Wait(0.3f);
		Assert.Equal(new[] { false, true, false }, Board.m_TaskItemList.Select(i => i.transform.eulerAngles.x > 0));
	}

	[Fact]
	public void SkippingWithEnoughDiamondsFinishesTheTaskAndSavesIt()
	{
		Menu();
		Click("TaskItem0");
		SkipTaskBoard skip = MainGameManager.getInstance().m_SkipTaskBoard;
		Assert.Equal("Score 300 in one run", skip.m_TipsLabel.text);
		// The skip costs 15 of the fresh player's 20 diamonds, leaving 5.
		Assert.Equal("X 15", skip.m_NumLabel.text);
		Click("OKbutton");
		Assert.False(skip.gameObject.activeSelf);
		Assert.Equal("5", Go("Diamonds").GetComponent<tk2dTextMesh>().text);
		Assert.True(Board.m_TaskItemList[0].m_FinishObj.activeSelf);
		// Diamonds are overwritten and then reloaded to prove that the 5, the finished state and
		// the count were saved.
		Player.m_Diamonds = 99;
		Player.LoadData();
		Assert.Equal(TASKSTATE.finish, Player.m_GrowGoldTaskisState);
		Assert.Equal(1, Player.m_FinishTaskNum);
		Assert.Equal(5, Player.m_Diamonds);
	}

	[Fact]
	public void SkippingShortOfDiamondsOnlyAsksTheStore()
	{
		Menu();
		Player.m_Diamonds = 3;
		Click("TaskItem1");
		// Short of diamonds, the skip asks the store to pay and changes nothing.
		Assert.Contains(".Pay(2)", Output(() => Click("OKbutton")));
		Assert.Equal(3, Player.m_Diamonds);
		Assert.Equal(TASKSTATE.unfinish, Player.m_GrowSilverTaskState);
		Assert.Equal(0, Player.m_FinishTaskNum);
		Click("CancelButton");
		Assert.False(MainGameManager.getInstance().m_SkipTaskBoard.gameObject.activeSelf);
	}

	[Fact]
	public void TheTaskGiftIsTakenOnceItsTasksAreDone()
	{
		Menu();
		TaskGiftBoard gift = MainGameManager.getInstance().m_TaskGiftBoard;
		Assert.True(Board.m_TaskGiftObj.animation.IsPlaying("taskgift_Animation"));
		Click("GiftButton");
		Assert.Equal(new[] { "Finish a task for a gift", "0/1", "X 10" }, new[] { gift.m_TipsLabel.text, gift.m_ProgressLabel.text, gift.m_NumLabel.text });
		// The first gift needs one finished task, so Get does nothing until a skip finishes one.
		Assert.False(Click("Getbutton"));
		Click("CloseButton");
		Assert.False(gift.gameObject.activeSelf);
		Click("TaskItem2");
		Click("OKbutton");
		Assert.True(Board.m_TaskGiftObj.animation.IsPlaying("taskgift_02Animation"));
		Click("GiftButton");
		Assert.Equal(1f, gift.m_ProgressBar.ClipRect.width);
		Assert.True(Click("Getbutton"));
		// The 25 is the starting 20, less the skip, plus the gift's 10, and the next gift needs 3
		// tasks.
		Assert.Equal(25, Player.m_Diamonds);
		Assert.Equal(new[] { "Finish 3 tasks for a gift", "1/3" }, new[] { gift.m_TipsLabel.text, gift.m_ProgressLabel.text });
		Assert.Equal(1 / 3f, gift.m_ProgressBar.ClipRect.width, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("m_GrowTaskGiftIndex", 0));
	}

	[Fact]
	public void ARunThatBeatsABirdFinishesTheBronzeTask()
	{
		Fight();
		// The shell lets the run survive the bird, and the bronze task finishes with the count
		// saved at once.
		GameData._Shell = true;
		Host.Step();
		Hit("Bird1");
		Assert.Equal(TASKSTATE.finish, Player.m_GrowBronzeTaskState);
		Assert.Equal(TASKSTATE.unfinish, Player.m_GrowGoldTaskisState);
		Assert.Equal(1, PlayerPrefs.GetInt("m_FinishTaskNum", 0));
		Scenes.Menu();
		Host.Wait(0.5f);
		Assert.True(Board.m_TaskItemList[2].m_FinishObj.activeSelf);
	}

	[Fact]
	public void TheTipsBoardCallsTheChosenCallback()
	{
		Menu();
		NotEnoughTipsBoard tips = ShopManager.getInstance().m_NotEnoughTipsBoard;
		string called = string.Empty;
		tips.Show(true, () => called += "ok ", () => called += "cancel ", "Not enough diamonds");
		Assert.Equal("Not enough diamonds", tips.m_TipsLabel.text);
		Host.Send(tips.gameObject, "OnCancelClick");
		Assert.False(tips.gameObject.activeSelf);
		tips.Show(true, () => called += "ok ", () => called += "cancel ", "Not enough diamonds");
		Host.Send(tips.gameObject, "OnOKClick");
		// The joined string shows that cancel was called on the cancel click and ok on the ok
		// click, in that order.
		Assert.Equal("cancel ok ", called);
		tips.Show(false, null, null, null);
		Assert.Null(tips.m_CancelFuc);
		Assert.Equal(string.Empty, tips.m_TipsLabel.text);
	}
}
