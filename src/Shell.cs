/*
 * Keeps a shell object on the Player-tagged object and turns its trigger collider off during any
 * running state or no-enemy window. On touching an Enemy, it clears GameData._Shell and destroys
 * itself after 0.2 seconds.
 */
using UnityEngine;

public class Shell : MonoBehaviour {
	public bool ShellFlag;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.FindGameObjectWithTag("Player") != null)
		{
			gameObject.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
		}
		
		ShellFlag = GameData._Shell;

		if (GameData._Running || GameData._DieRunning || GameData._BeginRunning || GameData._DeadNextRunning || GameData._NoEnemys) {
			gameObject.collider.enabled = false;
		}

		if (!GameData._Running && !GameData._DieRunning && !GameData._BeginRunning && !GameData._DeadNextRunning && !GameData._NoEnemys) {
			gameObject.collider.enabled = true;
		}
    }
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log("Shell OnTriggerEnter()");
		if (other.gameObject.tag == "Enemy") {

			// The shell is kept only in the CatId 1 form when _PlayerLevel is at least the enemy's
			// Level. In the CatId 0 form it always breaks.
			if ((GameData._PlayerLevel < other.gameObject.GetComponent<GameSprite>().Level
				&& Loop.CatId == 1) || Loop.CatId == 0) {		
				Invoke("NoShell", 0.2f);
			}
		}
	}

	void NoShell() {
		GameData._Shell = false;
		Destroy(gameObject);
	}
}
