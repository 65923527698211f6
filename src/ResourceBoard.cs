using UnityEngine;

/// <summary>
/// The resource bar. It registers itself with ResourceManager and stays shown.
/// </summary>
public class ResourceBoard : MonoBehaviour
{
	public tk2dTextMesh m_DiamondLabel;

	void Awake()
	{
		ResourceManager.getInstance().m_Board = this;
	}
	
	void Start()
	{
		ReFeshResource();
	}
	
	public void ReFeshResource()
	{
		m_DiamondLabel.text = PlayerData.getInstance().m_Diamonds.ToString();
	}
}
