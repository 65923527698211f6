/*
 * Keeps the saved player in one lazily made instance whose fields mirror PlayerPrefs keys of the
 * same names. The fields hold C# defaults until LoadData runs; after that they are read and
 * changed in memory, and nothing is stored until SaveData writes every field back and flushes.
 * Task slots 0 to 2 map onto the three task-state fields through GetTaskState and SetTaskState,
 * and GetPlayerInformation finds a role's config row by ID.
 */
using UnityEngine;
using ProtoMessage;

/// <summary>
/// Lazily created singleton of the saved player: diamonds, task progress and the chosen role and pet.
/// </summary>
public class PlayerData
{
	private static PlayerData m_Data;
	public string m_guid;
	public int m_Vip;
	public int m_Diamonds;
	public int m_FinishTaskNum;
	public int m_GrowTaskGiftIndex;
	public TASKSTATE m_GrowGoldTaskisState;
	public TASKSTATE m_GrowSilverTaskState;
	public TASKSTATE m_GrowBronzeTaskState;
	public int m_CurrentSelectRoleID;
	/// <summary>
	/// 0 means no pet.
	/// </summary>
	public int m_CurrentSelectPetID;

	private PlayerData()
	{
		
	}
	
	public static PlayerData getInstance()
	{
		if(m_Data == null)
		{
			m_Data = new PlayerData();
		}
		return m_Data;
	}
	
	/// <summary>
	/// Reads the saved player. A new player gets a new guid, the first role and pet and 20 diamonds.
	/// </summary>
	public void LoadData()
	{
		// A missing guid defaults to a new one, and the next line writes it back so later loads
		// reuse it.
		m_guid = PlayerPrefs.GetString("m_guid", System.Guid.NewGuid().ToString());
		PlayerPrefs.SetString("m_guid", m_guid);
		m_Vip = PlayerPrefs.GetInt("m_Vip", 0);
		m_Diamonds = PlayerPrefs.GetInt("m_Diamonds", 20);
		m_FinishTaskNum = PlayerPrefs.GetInt("m_FinishTaskNum", 0);
		m_GrowTaskGiftIndex = PlayerPrefs.GetInt("m_GrowTaskGiftIndex", 0);
		// The stored int is cast straight to TASKSTATE; a missing key gives TASKSTATE's value 0.
		m_GrowGoldTaskisState = (TASKSTATE)PlayerPrefs.GetInt("m_GrowGoldTaskisState", 0);
		m_GrowSilverTaskState = (TASKSTATE)PlayerPrefs.GetInt("m_GrowSilverTaskState", 0);
		m_GrowBronzeTaskState = (TASKSTATE)PlayerPrefs.GetInt("m_GrowBronzeTaskState", 0);
		m_CurrentSelectRoleID = PlayerPrefs.GetInt("m_CurrentSelectRoleID", 1);
		m_CurrentSelectPetID = PlayerPrefs.GetInt("m_CurrentSelectPetID", 1);
	}
	
	public void SaveData()
	{
		PlayerPrefs.SetString("m_guid", m_guid);
		PlayerPrefs.SetInt("m_Vip", m_Vip);
		PlayerPrefs.SetInt("m_Diamonds", m_Diamonds);
		PlayerPrefs.SetInt("m_FinishTaskNum", m_FinishTaskNum);
		PlayerPrefs.SetInt("m_GrowTaskGiftIndex", m_GrowTaskGiftIndex);
		PlayerPrefs.SetInt("m_GrowGoldTaskisState", (int)m_GrowGoldTaskisState);
		PlayerPrefs.SetInt("m_GrowSilverTaskState", (int)m_GrowSilverTaskState);
		PlayerPrefs.SetInt("m_GrowBronzeTaskState", (int)m_GrowBronzeTaskState);
		PlayerPrefs.SetInt("m_CurrentSelectRoleID", m_CurrentSelectRoleID);
		PlayerPrefs.SetInt("m_CurrentSelectPetID", m_CurrentSelectPetID);
		// The Set calls alone do not flush; Save writes PlayerPrefs out.
		PlayerPrefs.Save();
	}
	
	public D_PlayerElement GetPlayerInformation(int id)
	{
		// A linear search returns the first row with a matching ID, or null if no row has that ID.
		foreach(D_PlayerElement player in GlobalConfigData._Players)
		{
			if(player.ID == id)
			{
				return player;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Slots 0 to 2 are the gold, silver and bronze tasks.
	/// </summary>
	public TASKSTATE GetTaskState(int index)
	{
		switch(index)
		{
		case 0:
			return m_GrowGoldTaskisState;
		case 1:
			return m_GrowSilverTaskState;
		// Every index other than 0 and 1, for example 2, -1 or 5, reads the bronze state.
		default:
			return m_GrowBronzeTaskState;
		}
	}
	
	public void SetTaskState(int index, TASKSTATE state)
	{
		switch(index)
		{
		case 0:
			m_GrowGoldTaskisState = state;
			break;
		case 1:
			m_GrowSilverTaskState = state;
			break;
		// As in GetTaskState, any index other than 0 and 1 writes the bronze state.
		default:
			m_GrowBronzeTaskState = state;
			break;
		}
	}
}
