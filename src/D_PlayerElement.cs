namespace ProtoMessage
{
	/// <summary>
	/// One role's row of the config data: its prefabs, speeds, sound, level and bonuses.
	/// </summary>
	public class D_PlayerElement
	{
		public int ID;
		public string PrefabName;
		public string BigPrefabName;
		public string ShowName;
		public string Descriptions;
		public string UpSound;
		public int LevelNow;
		public float BigTime;
		public float NormalSpeed;
		public float RunSpeed;
		public float RunDistancePlus;
		public float MagnetTimePlus;
		public float BigTimePlus;
		public float BadTimePlus;
		public float GoldTimePlus;
		public float GoldPlus;
		public float StartMarkPlus;
		public float EnemyMarkPlus;
		public float BreadMarkPlus;
		public float StarMarkPlus;
	}
}
