// The host's part: builds the menu and fight scenes with the objects, components, inspector fields and
// prefabs (by Resources path) that the editor's scene and prefab files would hold. Art is left blank.
using System.Collections.Generic;
using ProtoMessage;
using UnityEngine;

/// <summary>
/// Menu and Fight hand a builder to Host.LoadScene; the builders give objects the names and paths
/// that other scripts look up, such as "NetObj", "UpButton" and "Controllers/Manager".
/// </summary>
public static class Scenes
{
	public static void Menu()
	{
		Host.LoadScene(BuildMenu);
	}

	public static void Fight()
	{
		Host.LoadScene(BuildFight);
	}

	/// <summary>
	/// A null parent makes a root object; x and y are local to the parent, and z is always 0.
	/// </summary>
	static GameObject Go(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The text defaults to empty, and Program's screen dump skips empty labels, so a blank label
	/// prints nothing until code fills it.
	/// </summary>
	static tk2dTextMesh Label(string name, GameObject parent, string text = "")
	{
		tk2dTextMesh label = Go(name, parent).AddComponent<tk2dTextMesh>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The BoxCollider is what takes taps; PauseTaskItem turns it off for a finished task.
	/// </summary>
	static T Button<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		GameObject go = Go(name, parent);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Each menu button gets a child "Mask" sliced sprite in m_MaskSpr, and the GameObject is
	/// returned rather than the component.
	/// </summary>
	static GameObject MenuButton(string name, GameObject parent)
	{
		MainGameButton button = Button<MainGameButton>(name, parent);
		button.m_MaskSpr = Go("Mask", button.gameObject).AddComponent<tk2dSlicedSprite>();
		return button.gameObject;
	}

	/// <summary>
	/// The title label is named after the board, so "RankBoard" gets "RankBoardTitle"; the caller
	/// adds the board's component.
	/// </summary>
	static GameObject Board(string name, string title)
	{
		GameObject board = Go(name, null);
		Label(name + "Title", board, title);
		return board;
	}

	static GameObject Panel(string name, GameObject parent, string text, string okButton)
	{
		GameObject panel = Go(name, parent);
		Label(name + "Text", panel, text);
		MenuButton(okButton, panel);
		// Deactivating the parent also hides the text and button, so the panel stays out of sight
		// until code such as NetBase.send's failure branch activates it.
		panel.SetActive(false);
		return panel;
	}

	static void SoundManager()
	{
		GameObject sound = Go("SoundManager", null);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundController>();
	}

	static void BuildMenu()
	{
		SoundManager();
		// NetBase finds this object by the name "NetObj" to show one of the two error panels under
		// it.
		NetOBj net = Go("NetObj", null).AddComponent<NetOBj>();
		net.NetError = Panel("NetError", net.gameObject, "The network is down.", "OKbuttonNetError");
		net.NetErrorWithLogin = Panel("NetErrorWithLogin", net.gameObject, "Login failed.", "OKbuttonNetErrorWithLogin");

		GameObject bar = Go("ResourceBoard", null);
		bar.AddComponent<ResourceBoard>().m_DiamondLabel = Label("Diamonds", bar);
		// These three buttons are only named; no field points at them.
		foreach(string name in new[] { "AddDiamondButton", "AddHpButton", "AddMoneyButton" }) MenuButton(name, bar);

		GameObject go = Go("MainGameBoard", null);
		MainGameBoard main = go.AddComponent<MainGameBoard>();
		main.Effect = Go("Effect", go);
		main.LineEffect = Go("LineEffect", go);
		main.hao_obj = Go("Vip", go);
		Label("VipMark", main.hao_obj, "VIP");
		main.unFinishObj = Panel("UnFinishBoard", go, "Not open yet.", "OKbuttonUnFinishBoard");
		main.m_NameLabel = Label("RoleName", go);
		main.m_NameTips = Label("RoleTips", go);
		main.RoleObj = Go("RoleObj", go);
		main.m_RolePos = new Vector3(-3, 0, 0);
		main.m_PetPos = new Vector3(-5, -1, 0);
		main.m_MoveObj = Go("MovePoint", go);
		foreach(string name in new[] { "RoleButton", "PetButton", "BeginGame", "SetGameButton", "MailButton", "RankButton" }) MenuButton(name, go);
		main.m_TaskGiftObj = MenuButton("GiftButton", go);
		main.m_TaskGiftObj.AddComponent<Animation>();
		main.m_TaskGiftObj.animation.AddClip("taskgift_Animation");
		main.m_TaskGiftObj.animation.AddClip("taskgift_02Animation");
		main.m_OpenUrlButton = MenuButton("UrlButton", go);
		main.m_OpenUrlButton.SetActive(false);
		main.m_TaskItemList = new List<PauseTaskItem>();
		// The loop index becomes m_Index, so list order matches PlayerData's slots 0 to 2.
		for(int i = 0; i < 3; i++)
		{
			PauseTaskItem item = Button<PauseTaskItem>("TaskItem" + i, go);
			item.m_Index = i;
			item.m_TaskLabel = Label("TaskLabel", item.gameObject);
			item.m_FinishObj = Go("Finish", item.gameObject);
			Label("FinishMark", item.m_FinishObj, "Finished");
			main.m_TaskItemList.Add(item);
		}

		TaskGiftBoard gift = Go("TaskGiftBoard", null).AddComponent<TaskGiftBoard>();
		gift.m_TipsLabel = Label("GiftTips", gift.gameObject);
		gift.m_NumLabel = Label("GiftNum", gift.gameObject);
		gift.m_ProgressLabel = Label("GiftProgress", gift.gameObject);
		gift.m_ProgressBar = Go("ProgressBar", gift.gameObject).AddComponent<tk2dClippedSprite>();
		gift.m_UnFinishIcon = Go("UnFinishIcon", gift.gameObject);
		gift.m_GetRewardButton = Button<TaskGiftButton>("Getbutton", gift.gameObject).gameObject;
		// Unlike Getbutton, the close button is kept in no field.
		Button<TaskGiftButton>("CloseButton", gift.gameObject);

		SkipTaskBoard skip = Go("SkipTaskBoard", null).AddComponent<SkipTaskBoard>();
		skip.m_TipsLabel = Label("SkipTips", skip.gameObject);
		skip.m_NumLabel = Label("SkipNum", skip.gameObject);
		Button<SkipTaskButton>("OKbutton", skip.gameObject);
		Button<SkipTaskButton>("CancelButton", skip.gameObject);

		NotEnoughTipsBoard tips = Go("NotEnoughTipsBoard", null).AddComponent<NotEnoughTipsBoard>();
		tips.m_TipsLabel = Label("NotEnoughTips", tips.gameObject);

		ShopBoard shop = Go("ShopBoard", null).AddComponent<ShopBoard>();
		List<GameObject> pages = new List<GameObject>();
		// Pages are made in the order Enum.GetNames returns, which is by value, so m_Pages[i]
		// belongs to the i-th SHOP_TYPE value.
		foreach(string page in System.Enum.GetNames(typeof(SHOP_TYPE)))
		{
			pages.Add(Go(page + "Page", shop.gameObject));
			// The last element is the page just added.
			Label(page + "Title", pages[pages.Count - 1], page + " shop");
		}
		shop.m_Pages = pages.ToArray();
		Button<ShopButton>("ShopBackButton", shop.gameObject);

		Board("PreFightBoard", "Pre-fight: choose items").AddComponent<PreFightBoard>();
		Board("SetUpGameBoard", "Settings").AddComponent<SetUpGameBoard>();
		Board("RankBoard", "Ranking").AddComponent<RankBoard>();
		Board("SecretShopBoard", "Secret shop").AddComponent<SecretShopBoard>();
	}

	static GameObject Prefab(string path, string tag, int layer = 0)
	{
		// The name is the last path segment, so "Prefabs/Effects/ShellEffect_B" gives
		// "ShellEffect_B"; a path without '/' keeps its whole text, since LastIndexOf returns -1.
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { tag = tag, layer = layer };
		go.AddComponent<BoxCollider>();
		Host.RegisterPrefab(path, go);
		return go;
	}

	/// <summary>
	/// Only enemies of Level 1 get a die clip, named PrefabName plus "_die". Goodies get a "Body"
	/// child and a hidden "Particles" child.
	/// </summary>
	static GameObject Sprite(string name, D_SpriteElement row, string actor, float x, float y)
	{
		GameObject go = Go(name, null, x, y);
		go.tag = actor;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Animation>();
		if(actor == "Enemy" && row.Level == 1) go.animation.AddClip(row.PrefabName + "_die");
		GameSprite sprite = go.AddComponent<GameSprite>();
		sprite.ID = row.ID;
		sprite.ActorType = actor;
		if(actor == "Goodie")
		{
			Go("Body", go);
			Go("Particles", go).SetActive(false);
		}
		return go;
	}

	static void BuildFight()
	{
		SoundManager();
		// Manager sits under Controllers so the path "Controllers/Manager" finds it. GameData and
		// Loop share the object because GameData.FixedUpdate calls GetComponent<Loop>().
		GameObject manager = Go("Manager", Go("Controllers", null));
		manager.AddComponent<GameData>();
		manager.AddComponent<Loop>();
		Go("UpButton", null).AddComponent<up>();
		Go("LeftLimit", null, -10);
		Go("RightLimit", null, 10);
		GameObject cam = Go("Main Camera", null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		// GameData.FixedUpdate reads both boards through their managers each step, so the fight
		// scene must build them.
		Board("ReviveBoard", "Revive?").AddComponent<ReviveBoard>();
		Board("BalanceBoard", "Balance").AddComponent<BalanceBoard>();
		GameObject hud = Go("FightUiBoard", null);
		FightUiBoard ui = hud.AddComponent<FightUiBoard>();
		ui.m_MarkLabel = Label("Mark", hud, "0");
		ui.m_SignObj = Go("MarkSign", hud);
		ui.m_ItemLabel = Label("UsedItems", hud);
		// Both templates start hidden; the HUD code instantiates copies and activates them.
		ui.m_FlyLabel = Label("FlyLabel", hud).gameObject;
		ui.m_FlyLabel.SetActive(false);
		ui.m_TimeBar = Label("TimeBar", hud).gameObject;
		ui.m_TimeBar.SetActive(false);

		foreach(D_PlayerElement row in GlobalConfigData._Players)
		{
			foreach(string name in new[] { row.PrefabName, row.BigPrefabName })
			{
				// Each role's normal and big prefabs are tagged Player, sit on layer 12 and have a
				// Rigidbody.
				Prefab("Prefabs/Players/" + name, "Player", 12).AddComponent<Rigidbody>();
			}
			// The intro name drops the last character of PrefabName and appends "H", so "Frog1"
			// becomes "FrogH"; an empty PrefabName makes Substring throw.
			string intro = row.PrefabName.Substring(0, row.PrefabName.Length - 1) + "H";
			Prefab("Prefabs/Players/" + intro, "Untagged").AddComponent<HRunning>();
		}
		foreach(D_PetElement row in GlobalConfigData._Pets)
		{
			Pet pet = Prefab("Prefabs/Pet/" + row.PrefabName, "Pet").AddComponent<Pet>();
			// Every pet gets the same bonuses here, whatever its config row.
			pet.RunDistancePlus = 10;
			pet.StarMarkPlus = pet.BreadMarkPlus = pet.EnemyMarkPlus = 0.1f;
			pet.BigTimePlus = pet.MagnetTimePlus = pet.ShellTimePlus = pet.GoldTimePlus = pet.BadTimePlus = 1;
		}
		// The forms "" and "_B" give each effect two prefabs.
		foreach(string form in new[] { "", "_B" })
		{
			Prefab("Prefabs/Effects/ShellEffect" + form, "Shell").AddComponent<Shell>();
			Prefab("Prefabs/Effects/RunEffect" + form, "Run").AddComponent<Run>();
			Prefab("Prefabs/Effects/MagnetEffect" + form, "Magnet").AddComponent<Magnet>();
		}
		// x grows by 4 before each placement, so the first goodie stands at 14, the next at 18.
		// Enemies continue after the goodies, and Star2 and Bird2 follow the last one.
		float x = 10;
		foreach(D_SpriteElement row in GlobalConfigData._Goodies)
		{
			// The copy at the origin is registered as the prefab; a second copy named PrefabName
			// plus "1" stays in the scene.
			Host.RegisterPrefab("Prefabs/Goodies/" + row.PrefabName, Sprite(row.PrefabName, row, "Goodie", 0, 0));
			Sprite(row.PrefabName + "1", row, "Goodie", x += 4, 0);
		}
		foreach(D_SpriteElement row in GlobalConfigData._Enemys)
		{
			Host.RegisterPrefab("Prefabs/Enemys/" + row.PrefabName, Sprite(row.PrefabName, row, "Enemy", 0, 0));
			Sprite(row.PrefabName + "1", row, "Enemy", x += 4, 0);
		}
		// Index 0 is read from both lists, so each needs at least one row.
		Sprite("Star2", GlobalConfigData._Goodies[0], "Goodie", x += 4, 1);
		Sprite("Bird2", GlobalConfigData._Enemys[0], "Enemy", x += 4, -1);

		// Test gets children with a goodie's names, Body and a hidden Particles.
		GameObject test = Go("Test", null);
		test.AddComponent<Test>();
		Label("Body", test, "(test body)");
		Label("Particles", test, "(test particles)").gameObject.SetActive(false);
	}
}
