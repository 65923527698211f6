// Stand-in for the FingerGestures plugin: the event a finger down hands to the object under it.
using UnityEngine;

public class FingerDownEvent
{
	public GameObject Selection;
}
