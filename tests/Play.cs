using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the example does: the scenes of example/Scenes.cs on the engine stand-in.
static class Play
{
	// A new player on the menu, its first 0.5 s played.
	public static void Menu()
	{
		PlayerPrefs.DeleteAll();
		GameManager.getInstance().OpUnLock = true;
		Scenes.Menu();
		Host.Wait(0.5f);
	}

	// A run reached from the menu, its intro played; items are set as the pre-fight board would.
	public static void Fight(Action items = null)
	{
		Menu();
		GameData._Item_BeginRunDistance = GameData._Item_DieRunDistance = GameData._Item_RunDistance = GameData._m_Item_MagnetTime = 0;
		GameData._Item_DeadNextPlayerID = 0;
		GameData._Item_Shell = false;
		Loop.DeadNextFlag = false;
		if(items != null) items();
		Scenes.Fight();
		Host.Wait(2f);
	}

	public static GameObject Go(string name) { return GameObject.Find(name); }
	public static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
	public static bool Click(string name) { return Host.Click(Go(name)); }

	// The player touches the object; a shell around the player touches it first.
	public static bool Hit(string name)
	{
		Host.Touch(GameObject.FindGameObjectWithTag("Shell"), Go(name));
		return Host.Touch(Player, Go(name));
	}

	public static string[] Labels()
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(tk2dTextMesh)).Select(l => ((tk2dTextMesh)l).text).ToArray();
	}

	// What the game printed while the action ran.
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
