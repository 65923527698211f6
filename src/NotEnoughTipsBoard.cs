/*
 * Yes/no prompt that registers with ShopManager and starts hidden. Show(true) stores the text and
 * both callbacks, which the click handlers invoke before hiding.
 */
using UnityEngine;

public class NotEnoughTipsBoard : MonoBehaviour
{
	
	//提示界面，不足
	public Callfuc m_OkFuc;
	public Callfuc m_CancelFuc;
	public tk2dTextMesh m_TipsLabel;
	// Use this for initialization
	void Awake ()
	{
		ShopManager.getInstance().m_NotEnoughTipsBoard = this;
		gameObject.SetActive(false);
	}
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	public void Show(bool b,Callfuc ok, Callfuc cancel, string tips)
	{
		if(b == true)
		{
			gameObject.SetActive(true);
			m_TipsLabel.text = tips;
			m_OkFuc = ok;
			m_CancelFuc = cancel;
		}
		else
		{
			m_OkFuc = null;
			m_CancelFuc = null;
			m_TipsLabel.text = string.Empty;
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Show(true) must have stored a callback before this runs, since Show(false) sets both to
	/// null.
	/// </summary>
	void OnOKClick()
	{
		m_OkFuc();
		gameObject.SetActive(false);
	}
	
	void OnCancelClick()
	{
		m_CancelFuc();
		gameObject.SetActive(false);
	}
}
