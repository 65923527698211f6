/// <summary>
/// Build settings.
/// </summary>
public class GameConfig
{
	/// <summary>
	/// The store this build is for; the telecom build shows the more-games button.
	/// </summary>
	public static GameChannel Channel = GameChannel.Channel_Telecom;
}
