using UnityEngine;

/// <summary>
/// On the pet prefab: the bonuses the pet gives while it is out.
/// </summary>
public class Pet : MonoBehaviour
{
	public float RunDistancePlus;
	public float EnemyMarkPlus;
	public float StarMarkPlus;
	public float BreadMarkPlus;
	public float BigTimePlus;
	public float MagnetTimePlus;
	public float ShellTimePlus;
	public float GoldTimePlus;
	public float BadTimePlus;
}
