using System.Collections.Generic;
using System.Text.Json;
using ProtoMessage;
using UnityEngine;

/// <summary>
/// The roles, pets, enemies and goodies of the config data file, loaded by the class itself on first
/// use.
/// </summary>
public class GlobalConfigData
{
	/// <summary>
	/// The rows of _Players under the name MainGameBoard gives them.
	/// </summary>
	public class Player : D_PlayerElement
	{
	}

	public class Pet : D_PetElement
	{
	}

	public static List<D_PlayerElement> _Players = new List<D_PlayerElement>(Read<List<Player>>("Data/GlobalConfig", "Players"));
	public static List<D_PetElement> _Pets = new List<D_PetElement>(Read<List<Pet>>("Data/GlobalConfig", "Pets"));
	public static List<D_SpriteElement> _Enemys = Read<List<D_SpriteElement>>("Data/GlobalConfig", "Enemys");
	public static List<D_SpriteElement> _Goodies = Read<List<D_SpriteElement>>("Data/GlobalConfig", "Goodies");

	/// <summary>
	/// One table of a data file under Resources.
	/// </summary>
	public static T Read<T>(string path, string table)
	{
		TextAsset data = Resources.Load(path) as TextAsset;
		return JsonDocument.Parse(data.text).RootElement.GetProperty(table).Deserialize<T>(new JsonSerializerOptions { IncludeFields = true });
	}
}
