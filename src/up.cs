/*
 * Drives the player's vertical motion. A tap on this object sets flag and restarts upstarttime.
 * While flag is set and no running state is active, each FixedUpdate writes an upward velocity to
 * cat that falls linearly with time since the tap. Loop assigns cat when it spawns a form;
 * otherwise cat is found by clone name.
 */
using UnityEngine;

using ProtoMessage;

public class up : MonoBehaviour {
	public GameObject cat;
	public bool flag;
	
	private float upstarttime;

	public float InitSpeed = 4.1f;
	public float InitSpeedMulti = 0.8f;

	public float myGravity = -60f;
	public float MaxDownSpeed = -10f;

	private float SceneStartTime;
	
	private float starttime;
	private float starttime1;
	
	public int counter;
	public bool ground;
	public float Bounciness = 0.9f;

	public bool RunOnce = false;
	
	// Use this for initialization
	void Start () {
		Init();
	}

	void Init() {
		Physics.gravity = new Vector3(0, myGravity, 0);
		starttime = Time.time;
		starttime1 = Time.time;

		SceneStartTime = Time.time;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if (!Loop._HasBeginAnim) return;

		if (GameData._GamePause || GameData._GameDiePause) {
			flag = false;
			ground = false;
			return;
		}

		// Ignores the first half second after Init.
		if (Time.time - SceneStartTime < 0.5f) {
			return;
		}

		//Begin Running
		if (GameData._GameStart && !RunOnce) {
			// The first tick after the game starts acts as one automatic tap.
			RunOnce = true;
			flag = true;
			upstarttime = Time.time;
		}

		if (cat == null) {
			cat = GameObject.Find(Loop.PlayerPrefabName + "(Clone)");
		}

		if (cat == null) {
			cat = GameObject.Find(Loop.PlayerBigPrefabName + "(Clone)");
		}
		
		if (flag && cat != null && !GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNextRunning) {

			// Example: 4.1 × 0.8 = 3.28, and gravity -60 gives 3.28 − 30t. After 0.1 s the value
			// is 0.28, and after about 0.44 s it is held at MaxDownSpeed of -10.
			float tempv = InitSpeed * InitSpeedMulti + 0.5f * Physics.gravity.y * (Time.time - upstarttime);
		
			if (tempv < MaxDownSpeed) {
				tempv = MaxDownSpeed;
			}

			if (!cat.rigidbody.isKinematic) {
				cat.rigidbody.velocity = Vector3.up * tempv;
			}
		}

		// Once ground is set, flag stops the velocity writes and gravity drops to -15 until the
		// next tap restores myGravity.
		if (ground && !GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNextRunning) {
			flag = false;
			Physics.gravity = new Vector3(0, -15, 0);
		}

		//Finish
		if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNextRunning) {
			flag = false;
			ground = false;
		}
	}

	void OnFingerDown(FingerDownEvent e) {
		if (!Loop._HasBeginAnim) return;
		
		if (GameData._GamePause) return;
		if (!GameData._GameStart) return;
		if (GameData._GameDiePause) return;

		if (ReviveManager.getInstance().m_Board.gameObject.activeSelf) return;
		if (BalanceManager.getInstance().m_Board.gameObject.activeSelf) return;

		if (e.Selection != null && e.Selection.gameObject != null && e.Selection.gameObject == gameObject && !GameData._GameLose) {
			flag = true;
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound(GameData._UpSound);

			if (cat == null) {
				cat = GameObject.Find(Loop.PlayerPrefabName + "(Clone)");
			}

			if (cat == null) {
				cat = GameObject.Find(Loop.PlayerBigPrefabName + "(Clone)");
			}

			ground = false;
			Physics.gravity = new Vector3(0, myGravity, 0);
			upstarttime = Time.time;
		}
	}
	
	void OnGUI() {
	}
}
