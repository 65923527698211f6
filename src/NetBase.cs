using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;

/// <summary>
/// One request to the game server: the values are posted as a form and the reply goes to m_func.
/// </summary>
public class NetBase
{
	private string m_Address;
	private Dictionary<string, string> m_Values = new Dictionary<string, string>();
	public System.Action<string> m_func;
	
	public NetBase(string address)
	{
		m_Address = address;
	}
	
	public void AddValue(string key, string value)
	{
		m_Values[key] = value;
	}
	
	/// <summary>
	/// A failure shows NetObj's error panel; for the login request (login true) it shows the one that
	/// leads on from the login, and sets GameManager.Login.
	/// </summary>
	public void send(bool login)
	{
		string reply;
		try
		{
			using(HttpClient client = new HttpClient())
			{
				client.Timeout = System.TimeSpan.FromSeconds(5);
				HttpResponseMessage response = client.PostAsync(m_Address, new FormUrlEncodedContent(m_Values)).Result;
				response.EnsureSuccessStatusCode();
				reply = response.Content.ReadAsStringAsync().Result;
			}
		}
		catch(System.Exception e)
		{
			Debug.Log("net error: " + e.GetBaseException().Message);
			NetOBj obj = GameObject.Find("NetObj").GetComponent<NetOBj>();
			if(login)
			{
				GameManager.getInstance().Login = true;
				obj.NetErrorWithLogin.SetActive(true);
			}
			else
			{
				obj.NetError.SetActive(true);
			}
			return;
		}
		m_func(reply);
	}
}
