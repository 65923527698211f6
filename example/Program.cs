// Plays the host: starts the game server stand-in, loads the menu, then runs typed commands from
// standard input until its end and prints after each what a screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		using(GameServer server = new GameServer(NetConfig.NetAddDiamondAdress))
		{
			// The menu's first half second: it builds the chosen role and pet 0.2 s after it loads.
			Scenes.Menu();
			Host.Wait(0.5f);
			string line;
			while((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', 2);
				Console.WriteLine("> " + line.Trim());
				try
				{
					Run(words[0], words.Length > 1 ? words[1] : string.Empty);
				}
				catch(Exception e)
				{
					Console.WriteLine("exception: " + e);
				}
				Screen();
			}
		}
	}

	static void Run(string command, string argument)
	{
		switch(command)
		{
		case "menu":
			Scenes.Menu();
			break;
		case "fight":
			Scenes.Fight();
			break;
		case "click":
			if(!Host.Click(GameObject.Find(argument))) Console.WriteLine("no active button " + argument);
			break;
		case "tap":
			Host.FingerDown(GameObject.Find("UpButton"));
			break;
		case "hit":
			GameObject target = GameObject.Find(argument);
			Host.Touch(GameObject.FindGameObjectWithTag("Shell"), target);
			if(!Host.Touch(GameObject.FindGameObjectWithTag("Player"), target)) Console.WriteLine("no contact with " + argument);
			break;
		case "wait":
			Host.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
			return;
		default:
			Console.WriteLine("commands: menu, fight, click NAME, tap, hit NAME, wait SECONDS");
			return;
		}
		Host.Step();
	}

	static void Screen()
	{
		string labels = string.Join(" | ", UnityEngine.Object.FindObjectsOfType(typeof(tk2dTextMesh)).Cast<tk2dTextMesh>().Where(l => l.text != string.Empty).Select(l => l.text));
		Console.WriteLine("screen: " + labels);
		if(GameObject.Find("Controllers/Manager") != null)
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			string sprites = string.Join(", ", UnityEngine.Object.FindObjectsOfType(typeof(GameSprite)).Select(s => ((GameSprite)s).name + " " + ((GameSprite)s).transform.position));
			Console.WriteLine("run: player " + (player == null ? "none" : player.name + " " + player.transform.position) + ", distance " + GameData._OnceDistance.ToString("0.0") + ", mark " + GameData._OnceGameMark);
			Console.WriteLine("sprites: " + sprites);
		}
	}
}
