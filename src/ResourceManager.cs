/// <summary>
/// Lazily created singleton that holds the resource bar.
/// </summary>
public class ResourceManager
{
	private static ResourceManager m_Manger;
	public ResourceBoard m_Board;
	private ResourceManager()
	{
		
	}
	
	public static ResourceManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new ResourceManager();
		}
		return m_Manger;
	}
}
