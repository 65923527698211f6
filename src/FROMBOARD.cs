/// <summary>
/// The board the shop was opened from, and goes back to.
/// </summary>
public enum FROMBOARD
{
	MAINGAME,
}
