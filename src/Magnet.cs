using UnityEngine;

/// <summary>
/// Keeps the magnet effect on the current player, whichever form it has.
/// </summary>
public class Magnet : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.FindGameObjectWithTag("Player") != null)
		{
			gameObject.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
		}
    }
}
