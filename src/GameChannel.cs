/// <summary>
/// The store a build targets, as GameConfig.Channel picks one.
/// </summary>
public enum GameChannel
{
	Channel_Default,
	Channel_Telecom,
}
