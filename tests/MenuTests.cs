/*
 * Checks the main menu for a fresh player: what the board shows, how its buttons open the shop,
 * pre-fight, settings, gift, mail, rank and store boards, and how the board's animation and
 * network failures gate clicks. Each test begins with Play.Menu, which clears the save, sets
 * OpUnLock and plays 0.5 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	MainGameBoard Board { get { return MainGameManager.getInstance().m_Board; } }

	[Fact]
	public void TheMenuShowsTheChosenRoleAndPetAndTheTasks()
	{
		Menu();
		Assert.Equal("Mimi", Board.m_NameLabel.text);
		Assert.Equal("A quick little cat: stars score 20% more.", Board.m_NameTips.text);
		// Task texts come in item order, and TaskTests clicks TaskItem0 to TaskItem2 by the same
		// order.
		Assert.Equal(new[] { "Score 300 in one run", "Eat 3 stars in one run", "Beat a bird" }, Board.m_TaskItemList.Select(i => i.m_TaskLabel.text));
		Assert.Equal("Cat1N(Clone)", Board.m_Role.name);
		Assert.Equal("Pet1(Clone)", Board.m_Pet.name);
		Assert.Equal("20", Go("Diamonds").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void ShopButtonsHideTheBoardAndOpenTheirPage()
	{
		// Each case gives the button, the one shop page of five expected active, and whether the
		// pre-fight board stays open: the role and pet pages keep it, and the currency pages close
		// it.
		foreach(var (button, page, keepsPreFight) in new[] { ("RoleButton", SHOP_TYPE.ROLE, true), ("PetButton", SHOP_TYPE.PET, true), ("AddDiamondButton", SHOP_TYPE.DIAMOND, false), ("AddHpButton", SHOP_TYPE.HP, false), ("AddMoneyButton", SHOP_TYPE.GOLD, false) })
		{
			Menu();
			PreFightManager.getInstance().Show(true, null);
			Assert.True(Click(button));
			Host.Wait(0.3f);
			Assert.False(Board.gameObject.activeSelf);
			ShopBoard shop = ShopManager.getInstance().m_Board;
			Assert.True(shop.gameObject.activeSelf);
			// (int)page indexes m_Pages, so the SHOP_TYPE values must follow page order 0 to 4.
			Assert.Equal(new[] { (int)page }, Enumerable.Range(0, 5).Where(i => shop.m_Pages[i].activeSelf));
			Assert.Equal(keepsPreFight, PreFightManager.getInstance().m_Board.gameObject.activeSelf);
		}
	}

	[Fact]
	public void BackFromTheShopShowsTheVipMarkAndRebuildsTheModels()
	{
		Menu();
		Click("RoleButton");
		Host.Wait(0.3f);
		// The save is changed while the shop is open, so the way back must reread it and show the
		// VIP mark, role 2 and no pet.
		PlayerData.getInstance().m_Vip = 1;
		PlayerData.getInstance().m_CurrentSelectRoleID = 2;
		PlayerData.getInstance().m_CurrentSelectPetID = 0;
		Click("ShopBackButton");
		Assert.True(Board.gameObject.activeSelf);
		Assert.True(Board.hao_obj.activeSelf);
		// Back leaves clicks locked until Show(true) and its 0.3 s have run.
		Assert.False(GameManager.getInstance().OpUnLock);
		Host.Step();
		MainGameManager.getInstance().Show(true, null);
		Host.Wait(0.3f);
		Assert.True(GameManager.getInstance().OpUnLock);
		Assert.Equal("Tiger", Board.m_NameLabel.text);
		Assert.Equal("Cat2N(Clone)", Board.m_Role.name);
		Assert.True(Board.m_Pet == null);
		Assert.Equal(2, Loop.PlayerID);
	}

	[Fact]
	public void BeginGameOpensThePreFightBoardOnceTheBoardIsHidden()
	{
		Menu();
		Click("BeginGame");
		// The pre-fight board waits for the menu board to finish hiding.
		Assert.False(PreFightManager.getInstance().m_Board.gameObject.activeSelf);
		Host.Wait(0.3f);
		Assert.False(Board.gameObject.activeSelf);
		Assert.True(PreFightManager.getInstance().m_Board.gameObject.activeSelf);
	}

	[Fact]
	public void ClicksWaitForTheBoardsAnimation()
	{
		Menu();
		Click("BeginGame");
		// During that 0.3 s, a second click prints nothing and opens nothing.
		Assert.Equal(string.Empty, Output(() => Click("SetGameButton")));
		Assert.False(SetUpGameManager.getInstance().m_Board.gameObject.activeSelf);
	}

	[Fact]
	public void BoardButtonsOpenTheirBoardsWithTheClickSound()
	{
		Menu();
		Assert.Contains("sound S_Water", Output(() => Click("SetGameButton")));
		Assert.True(SetUpGameManager.getInstance().m_Board.gameObject.activeSelf);
		Click("GiftButton");
		Assert.True(MainGameManager.getInstance().m_TaskGiftBoard.gameObject.activeSelf);
		Click("MailButton");
		Assert.True(Board.unFinishObj.activeSelf);
		Click("OKbuttonUnFinishBoard");
		Assert.False(Board.unFinishObj.activeSelf);
	}

	[Fact]
	public void PressingAButtonLightsItsMask()
	{
		Menu();
		tk2dSlicedSprite mask = Go("MailButton").GetComponent<MainGameButton>().m_MaskSpr;
		Assert.Equal(Color.clear, mask.color);
		// The messages go to the button, which is the mask's parent.
		Host.Send(mask.transform.parent.gameObject, "OnDown");
		Assert.Equal(Color.white, mask.color);
		Host.Send(mask.transform.parent.gameObject, "OnRelease");
		Assert.Equal(Color.clear, mask.color);
	}

	[Fact]
	public void RankButtonSendsTheGuidAndOpensTheRankBoard()
	{
		Menu();
		// GameServer answers on the rank address only inside the using block, and the click must
		// send exactly one request with the player's guid.
		using(GameServer server = new GameServer(NetConfig.NetRankAdress))
		{
			Click("RankButton");
			Assert.Equal("/Rank?userId=" + PlayerData.getInstance().m_guid, server.m_Requests.Single());
		}
		Assert.True(RankManager.getInstance().m_Board.gameObject.activeSelf);
		Assert.Equal(RANK_TYPE.Today, RankManager.getInstance().m_Board.m_Type);
	}

	[Fact]
	public void WithNoServerTheRankButtonShowsTheNetError()
	{
		Menu();
		// With nothing listening, the net error shows instead of the rank board.
		Click("RankButton");
		NetOBj net = Go("NetObj").GetComponent<NetOBj>();
		Assert.True(net.NetError.activeSelf);
		Assert.False(RankManager.getInstance().m_Board.gameObject.activeSelf);
		Click("OKbuttonNetError");
		Assert.False(net.NetError.activeSelf);
	}

	[Fact]
	public void AFailedLoginLeadsOnToTheSecretShop()
	{
		Menu();
		// send(true) leaves GameManager.Login set, and confirming the resulting error clears it
		// before the secret shop opens.
		NetBase login = new NetBase(NetConfig.NetAddDiamondAdress);
		login.send(true);
		NetOBj net = Go("NetObj").GetComponent<NetOBj>();
		Assert.True(GameManager.getInstance().Login);
		Click("OKbuttonNetErrorWithLogin");
		Assert.False(net.NetErrorWithLogin.activeSelf);
		Assert.False(GameManager.getInstance().Login);
		Assert.True(SecretShopManager.getInstance().m_Board.gameObject.activeSelf);
	}

	[Fact]
	public void TheTelecomBuildShowsMoreGames()
	{
		Menu();
		// The more-games button prints the store's moreGame call and the URL it opens.
		string output = Output(() => Click("UrlButton"));
		Assert.Contains(".moreGame()", output);
		Assert.Contains("OpenURL http://play.cn", output);
	}
}
