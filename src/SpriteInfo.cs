using UnityEngine;

using ProtoMessage;

/// <summary>
/// Per-sprite settings edited in the inspector; this class has no behaviour of its own.
/// </summary>
public class SpriteInfo : MonoBehaviour {
	public int ID;
	public string ActorType = string.Empty;
	public int Mark;
	public bool IsNoMove;
	public bool IsStatic;
	public Transform myTrans;
	public float UpperOffset;
	public float LowerOffset;
	public float MoveNormalSpeed;
	public float MoveRunSpeed;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
