/// <summary>
/// PlayerData saves these by int value, and 0, unfinish, is a new player's default.
/// </summary>
public enum TASKSTATE
{
	unfinish,
	finish,
}
