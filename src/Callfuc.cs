/// <summary>
/// A callback with no arguments, as NotEnoughTipsBoard's buttons call it.
/// </summary>
public delegate void Callfuc();
