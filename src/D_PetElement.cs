namespace ProtoMessage
{
	/// <summary>
	/// One pet's row of the config data.
	/// </summary>
	public class D_PetElement
	{
		public int ID;
		public string PrefabName;
	}
}
