/// <summary>
/// Lazily created singleton of the game's input lock and login state.
/// </summary>
public class GameManager
{
	private static GameManager m_Manger;
	/// <summary>
	/// Clicks are taken while true; a board's show or hide clears it until its animation ends.
	/// </summary>
	public bool OpUnLock = true;
	/// <summary>
	/// Set when the login request failed, so that its error panel leads on to the secret shop.
	/// </summary>
	public bool Login;
	private GameManager()
	{
		
	}
	
	public static GameManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new GameManager();
		}
		return m_Manger;
	}
}
