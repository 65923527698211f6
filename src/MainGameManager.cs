/*
 * Lazily created plain singleton, not a MonoBehaviour. Boards register themselves in it from their
 * Awake methods. It also carries the skip cost and task slot from SkipTaskBoard to SkipTaskButton.
 */
using UnityEngine;

public class MainGameManager
{
	private static MainGameManager m_Manger;
	public MainGameBoard m_Board;
	public SkipTaskBoard m_SkipTaskBoard;
	public TaskGiftBoard m_TaskGiftBoard;
	public int m_SkipCurrentIndex;
	public int m_SkipDiamonds;
	private MainGameManager()
	{
		
	}
	
	public static MainGameManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new MainGameManager();
		}
		return m_Manger;
	}
	
	/// <summary>
	/// With no registered board, this logs and returns, so del never runs.
	/// </summary>
	public void Show(bool b,EZAnimation.CompletionDelegate del)
	{
		if(m_Board == null)
		{
			Debug.Log("m_Board is null");
			return;
		}
		m_Board.Show (b,del);
	}
	
	public void EndDel(EZAnimation e)//供回调的函数
	{
		m_Board.gameObject.SetActive(false);
	}
	
	public void EndDelGotoPre(EZAnimation e)//供回调的函数
	{
		m_Board.gameObject.SetActive(false);
		PreFightManager.getInstance().Show(true,null);
	}
	
	
	public void RemoveLock(EZAnimation e)//取消正在运行的锁
	{
		GameManager.getInstance().OpUnLock = true;
	}
}
