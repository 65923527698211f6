using UnityEngine;

/// <summary>
/// Only hides itself on load.
/// </summary>
public class NoticeBoard : MonoBehaviour
{

	// Use this for initialization
	void Awake ()
	{
		gameObject.SetActive(false);
	}

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
