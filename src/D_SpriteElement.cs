namespace ProtoMessage
{
	/// <summary>
	/// One enemy's or goodie's row of the config data, as GameSprite copies it by ID.
	/// </summary>
	public class D_SpriteElement
	{
		public int ID;
		public int Mark;
		public bool _Static;
		public float UpperLimit;
		public float LowerLimit;
		public float UpDownSpeed;
		public float LineSpeed;
		public string PrefabName;
		public bool CanChange;
		public int ChangeID;
		public string ChangeActor;
		public int Level;
		public string ChangeOthersType;
		public string Feature;
		public string DieSound;
		public string EatedSound;
		public bool PopupMark;
		public float RunDistancePlus;
		public float ShellTimePlus;
		public float MagnetTimePlus;
		public float GoldTimePlus;
		public float BigTimePlus;
		public float BadTimePlus;
	}
}
