using UnityEngine;

/// <summary>
/// The secret shop board. It registers itself with SecretShopManager and starts hidden.
/// </summary>
public class SecretShopBoard : MonoBehaviour
{
	void Awake()
	{
		SecretShopManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
}
