/*
 * Picks the player character, spawns it and swaps it between two forms, adds and removes effect
 * objects that follow it, and ends timed or distance-based game states. Start resets CatId, calls
 * Init to copy the chosen player's and pet's stats from GlobalConfigData into GameData statics,
 * then plays an intro prefab unless a dead-next swap is pending. Init01 spawns the CatId 0 form
 * and the pet, then sets _HasBeginAnim, which gates both FixedUpdate here and the input in up.
 * Each FixedUpdate checks CatId against which clone exists in the scene and respawns the matching
 * form at CatPos. State is shared through statics: CatId, DeadNextFlag, PlayerID, PetID and the
 * prefab names.
 */
using UnityEngine;

public class Loop : MonoBehaviour {
	/// <summary>
	/// Init uses this to select the GlobalConfigData._Players entry; the dead-next swap in
	/// FixedUpdate overwrites it before calling Init again.
	/// </summary>
	public static int PlayerID;
	/// <summary>
	/// Zero means no pet: Init skips the pet lookup and Init01 spawns no pet.
	/// </summary>
	public static int PetID;
	private string PlayerFolder = "Prefabs/Players/";
	private string GoodiesFolder = "Prefabs/Goodies/";
	private string EnemysFolder = "Prefabs/Enemys/";
	private string EffectFolder = "Prefabs/Effects/";

	/// <summary>
	/// These names are also scene lookup keys: spawned objects are found with name + "(Clone)", the
	/// suffix Instantiate gives copies.
	/// </summary>
	public static string PetPrefabName = string.Empty;
	public static string PlayerPrefabName = string.Empty;
	public static string PlayerBigPrefabName = string.Empty;
	/// <summary>
	/// Set by CallLiveAgain and consumed by the next FixedUpdate tick; Start also reads it to skip
	/// the intro.
	/// </summary>
	public static bool DeadNextFlag;
	/// <summary>
	/// FixedUpdate spawns the PlayerPrefabName form for 0 and the PlayerBigPrefabName form for 1;
	/// other values spawn neither. The change-back timer resets it to 0.
	/// </summary>
	public static int CatId;
	/// <summary>
	/// Instance copy of the static CatId, refreshed each FixedUpdate tick.
	/// </summary>
	public int _CatId;

	/// <summary>
	/// Spawn point for every form swap; the change-back step stores the removed form's position
	/// here so the replacement appears in the same place.
	/// </summary>
	public Vector3 CatPos = Vector3.zero;
	/// <summary>
	/// Applied to the rigidbody of each form spawned here.
	/// </summary>
	public Vector3 CatVelocity = Vector3.zero;

	GameObject leftLimit;
	GameObject rightLimit;

	float StartTime;
	float BigStartTime;
	public float RunStartMeters;
	public float BigTime = 5f;
	float MagnetStartTime;
	public bool _NoEnemys = false;

	//is begin or not ?
	public static bool _HasBeginAnim = false;
	public static bool _HasDieRunning = false;

	private string PetFolder = "Prefabs/Pet/";
	public GameObject pet;

	#region GoldStar
	public GameObject GoldStar;
	public float StartTime1 = 0f;
	public float StartTime2 = 0f;
	public float StartTime3 = 0f;
	public float StartTime4 = 0f;
	public float ftemp = 5f;

	public float RStartTime;
	public int RunCount;

	#endregion

	/// <summary>
	/// Init must run before BeginAnim, because BeginAnim builds its prefab name from
	/// PlayerPrefabName, which Init sets.
	/// </summary>
	void Start()
	{
		CatId = 0;
		CatPos = new Vector3(-2, 0, 0);

		leftLimit = GameObject.Find("LeftLimit");
		rightLimit = GameObject.Find("RightLimit");

		StartTime = Time.time;
		
		StartTime1 = Time.time;
		StartTime2 = Time.time;
		StartTime3 = Time.time;
		StartTime4 = Time.time;

		RStartTime = Time.time;

		//初始化參數
		Init();

		// When a dead-next swap is pending the intro prefab is not spawned, and the swap in
		// FixedUpdate spawns the new player instead.
		if (!DeadNextFlag)
		{
			//BeginAnim 開始動畫
			BeginAnim();
		}
	}

    void BeginAnim()
    {
		// Clearing this stops FixedUpdate here and the jump logic in up until Init01 sets it back
		// to true.
		_HasBeginAnim = false;

        // Replaces the last character of the prefab name with "H": "CatA" becomes "CatH".
        // PlayerPrefabName must be non-empty, or Substring gets a length of -1 and throws.
        string prefabNameH = PlayerPrefabName.Substring(0, PlayerPrefabName.Length - 1) + "H";

        GameObject HRunning = Resources.Load(PlayerFolder+prefabNameH, typeof(GameObject)) as GameObject;
     
        Instantiate(HRunning, CatPos, Quaternion.identity);
    }

	/// <summary>
	/// Linear search by ID, and the first match wins. If no entry matches, every GameData field
	/// keeps its previous value.
	/// </summary>
	public void Init() {
		if (GlobalConfigData._Players.Count > 0) {
			for (int i = 0; i < GlobalConfigData._Players.Count; i ++) {
				if (GlobalConfigData._Players[i].ID == PlayerID) {
					PlayerPrefabName = GlobalConfigData._Players[i].PrefabName;
					PlayerBigPrefabName = GlobalConfigData._Players[i].BigPrefabName;
					BigTime = GlobalConfigData._Players[i].BigTime;
					GameData._NowSpeed = GlobalConfigData._Players[i].NormalSpeed;
					GameData._NormalSpeed = GlobalConfigData._Players[i].NormalSpeed;
					GameData._RunSpeed = GlobalConfigData._Players[i].RunSpeed;
					// A nonzero _Item_ value takes priority over the _m_ value; the player's bonus
					// is then added. Example: _Item_RunDistance 0, _m_Item_RunDistance 30,
					// RunDistancePlus 10 gives 40. If both are zero, the existing _RunningPlus is
					// the base.
					if (GameData._Item_RunDistance != 0) {
						GameData._RunningPlus = GameData._Item_RunDistance;
					}
					else if (GameData._m_Item_RunDistance != 0) {
						GameData._RunningPlus = GameData._m_Item_RunDistance;
					}
					GameData._RunningPlus = GameData._RunningPlus + GlobalConfigData._Players[i].RunDistancePlus;
					// Same priority rule as run distance, with MagnetTimePlus added afterwards.
					if (GameData._Item_MagnetTime != 0) {
						GameData._MagnetPlayerPlus = GameData._Item_MagnetTime;
					}
					else if (GameData._m_Item_MagnetTime != 0) {
						GameData._MagnetPlayerPlus = GameData._m_Item_MagnetTime;
					}
					GameData._MagnetPlayerPlus = GameData._MagnetPlayerPlus + GlobalConfigData._Players[i].MagnetTimePlus;
					GameData._BigTimePlus = GlobalConfigData._Players[i].BigTimePlus;
					GameData._BadTimePlus = GlobalConfigData._Players[i].BadTimePlus;
					// Same priority rule, with GoldTimePlus added afterwards.
					if (GameData._Item_EnemyToGoldTime != 0) {
						GameData._GoldTimePlus = GameData._Item_EnemyToGoldTime;
					}
					else if (GameData._m_Item_EnemyToGoldTime != 0) {
						GameData._GoldTimePlus = GameData._m_Item_EnemyToGoldTime;
					}
					GameData._GoldTimePlus = GameData._GoldTimePlus + GlobalConfigData._Players[i].GoldTimePlus;
					GameData._UpSound = GlobalConfigData._Players[i].UpSound;
					GameData._GoldPlus = GlobalConfigData._Players[i].GoldPlus;
					GameData._StartMarkPlus = GlobalConfigData._Players[i].StartMarkPlus;
					GameData._EnemyMarkPlus = GlobalConfigData._Players[i].EnemyMarkPlus;
					GameData._BreadMarkPlus = GlobalConfigData._Players[i].BreadMarkPlus;
					GameData._StarMarkPlus = GlobalConfigData._Players[i].StarMarkPlus;
					GameData._GoldPlus = GlobalConfigData._Players[i].GoldPlus;
					GameData._PlayerLevel = GlobalConfigData._Players[i].LevelNow;
				    break;
				}
			}
		}

		// When PetID is 0, PetPrefabName keeps its last value, and the check below uses that
		// value.
		if (GlobalConfigData._Pets.Count > 0 && PetID != 0) {
			for (int i = 0; i < GlobalConfigData._Pets.Count; i ++) {
				if (GlobalConfigData._Pets[i].ID == PetID) {
					PetPrefabName = GlobalConfigData._Pets[i].PrefabName;
					break;
				}
			}
		}

		//若无Equip 就不能生成 在游戏中使用是无效的
		if (GameObject.Find(PetPrefabName + "(Clone)") != null && PetID == 0 && pet == null) {
			Destroy(GameObject.Find(PetPrefabName + "(Clone)"));
		}
	}
	
	public void Init01() {
		// Spawns only when CatId is 0 and no clone of that name exists. If a clone is already
		// there, _HasBeginAnim is left unchanged.
		if (CatId == 0 && GameObject.Find(PlayerPrefabName + "(Clone)") == null) {
			GameObject prefab = Resources.Load(PlayerFolder + PlayerPrefabName, typeof(GameObject)) as GameObject;
			GameObject Player = Instantiate(prefab, CatPos, Quaternion.identity) as GameObject;
			// The UpButton's up component moves whatever object is in cat, so every spawned form
			// must be handed to it.
			GameObject.Find("UpButton").GetComponent<up>().cat = Player;
			Player.rigidbody.velocity = CatVelocity;

			if (GameObject.Find(PetPrefabName + "(Clone)") == null && PetID != 0) {
				GameObject Pet = Resources.Load(PetFolder + PetPrefabName, typeof(GameObject)) as GameObject;
				pet = Instantiate(Pet, Player.transform.position + Vector3.left * 2f + Vector3.down * 1f, Quaternion.identity) as GameObject;
				// PetID is cleared after spawning, so a later Init skips the pet lookup and keeps
				// this pet, and the successor swap in FixedUpdate does not respawn it.
				PetID = 0;
			}

			_HasBeginAnim = true;
		}
	}

    void FixedUpdate()
    {
		// Any pause, a visible revive or balance board, an unstarted game, or an unfinished intro
		// skips the whole tick, including the timer checks below.
		if (GameData._GameDiePause) return;

		if (ReviveManager.getInstance().m_Board.gameObject.activeSelf) return;
		if (BalanceManager.getInstance().m_Board.gameObject.activeSelf) return;
		
		if (!GameData._GameStart) return;
		if (GameData._GamePause) return;

		if (!Loop._HasBeginAnim) return;

		_CatId = CatId;
		_NoEnemys = GameData._NoEnemys;

		// Turns a pending shell item into the active shell state once and reports the item as
		// used.
		if (GameData._Item_Shell) {
			GameData._Item_Shell = false;
			GameData._Shell = true;
			FightUiManager.getInstance().UsedItem(GameData._Item_Shell_ID);
		}

		if (DeadNextFlag) {

			// PlayerID must change before GameData.Init and Init run, so that the new player's
			// stats are loaded and Init01 spawns the new prefab.
			PlayerID = GameData._Item_DeadNextPlayerID;
			// Zeroing the ID and setting _HasDeadNextRunning makes the condition in CallLiveAgain
			// false afterwards, so only one swap happens per game.
			GameData._Item_DeadNextPlayerID = 0;

			GameData._HasDeadNextRunning = true;

			if (GameObject.FindGameObjectWithTag("Player") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Player"));
			}

			GameObject.Find("Controllers/Manager").GetComponent<GameData>().Init();
			Init();
			Init01();

			GameData.Running(GameData.RUNNING_TYPE.DEAD_NEXT_RUNNING);

			FightUiManager.getInstance().UsedItem(GameData._Item_DeadNextPlayer_ID);

			DeadNextFlag = false;
		}

		// Restores the CatId 0 form when its clone is missing. It removes any big clone and any
		// Big-tagged object first, then plays ChangeEffect at CatPos.
		if (CatId == 0 && GameObject.Find(PlayerPrefabName + "(Clone)") == null) {

			if (GameObject.Find(PlayerBigPrefabName + "(Clone)") != null) {
				Destroy(GameObject.Find(PlayerBigPrefabName + "(Clone)"));
			}

			GameObject prefab = Resources.Load(PlayerFolder + PlayerPrefabName, typeof(GameObject)) as GameObject;
			GameObject Player = Instantiate(prefab, CatPos, Quaternion.identity) as GameObject;
			GameObject.Find("UpButton").GetComponent<up>().cat = Player;
			Player.rigidbody.velocity = CatVelocity;
		
			if (GameObject.FindGameObjectWithTag("Big") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Big"));
			}

			GameObject ChangeEffect = Resources.Load(EffectFolder + "ChangeEffect", typeof(GameObject)) as GameObject;
			Instantiate(ChangeEffect, CatPos, Quaternion.identity);
		}

		// Spawns the CatId 1 form and records _BigStartTime, which starts the change-back timer
		// checked below.
		if (CatId == 1 && GameObject.Find(PlayerBigPrefabName + "(Clone)") == null) {
			GameObject prefab = Resources.Load(PlayerFolder + PlayerBigPrefabName, typeof(GameObject)) as GameObject;
			GameObject PlayerBig = Instantiate(prefab, CatPos, Quaternion.identity) as GameObject;
			GameObject.Find("UpButton").GetComponent<up>().cat = PlayerBig;
			PlayerBig.rigidbody.velocity = CatVelocity;

			GameData._BigStartTime = Time.time;

			if (GameObject.FindGameObjectWithTag("Big") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Big"));
			}

			GameObject ChangeEffect = Resources.Load(EffectFolder + "ChangeEffect", typeof(GameObject)) as GameObject;
			Instantiate(ChangeEffect, CatPos, Quaternion.identity);
		}

		//Change Back//////////
		if (Time.time - GameData._BigStartTime > GameData._BigTime
		    && GameObject.Find(PlayerBigPrefabName + "(Clone)") != null) {

			// Example: with _BigStartTime 10 and _BigTime 5, this runs on the first tick after 15.
			// Setting CatId to 0 makes the block above spawn the normal form at this position on
			// the next tick.
			CatPos = GameObject.Find(PlayerBigPrefabName + "(Clone)").transform.position;
			Destroy(GameObject.Find(PlayerBigPrefabName + "(Clone)"));
			CatId = 0;
		}

		// Each form has its own shell effect. A Shell-tagged object that does not match the
		// current form is replaced. This needs a Player-tagged object to exist for the position.
		if (CatId == 0 && GameData._Shell && GameObject.Find("ShellEffect(Clone)") == null) {

			if (GameObject.FindGameObjectWithTag("Shell") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			}

			GameObject prefab = Resources.Load(EffectFolder + "ShellEffect", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}

		if (CatId == 1 && GameData._Shell && GameObject.Find("ShellEffect_B(Clone)") == null) {
			if (GameObject.FindGameObjectWithTag("Shell") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			}

			GameObject prefab = Resources.Load(EffectFolder + "ShellEffect_B", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		
		// The run effect exists while any of the four running states is active; the cleanup below
		// removes it once all four are off.
		if (CatId == 0) {

			if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNextRunning) {
				if (GameObject.Find("RunEffect(Clone)") == null) {
					
					if (GameObject.FindGameObjectWithTag("Run") != null) {
						Destroy(GameObject.FindGameObjectWithTag("Run"));
					}
					
					GameObject prefab = Resources.Load(EffectFolder + "RunEffect", typeof(GameObject)) as GameObject;
					Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
				}
			}
		}
		
		if (CatId == 1) {
			
			if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNextRunning) {
				if (GameObject.Find("RunEffect_B(Clone)") == null) {
					
					if (GameObject.FindGameObjectWithTag("Run") != null) {
						Destroy(GameObject.FindGameObjectWithTag("Run"));
					}
					
					GameObject prefab = Resources.Load(EffectFolder + "RunEffect_B", typeof(GameObject)) as GameObject;
					Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
				}
			}
		}
		
		// The magnet effect is recreated whenever its clone for the current form is missing,
		// replacing any Magnet-tagged object.
		if (CatId == 0 && GameData._Magnet && GameObject.Find("MagnetEffect(Clone)") == null) {

			if (GameObject.FindGameObjectWithTag("Magnet") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Magnet"));
			}

			GameObject prefab = Resources.Load(EffectFolder + "MagnetEffect", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);

			MagnetStartTime = Time.time;

		}

		if (CatId == 1 && GameData._Magnet && GameObject.Find("MagnetEffect_B(Clone)") == null) {
			if (GameObject.FindGameObjectWithTag("Magnet") != null) {
				Destroy(GameObject.FindGameObjectWithTag("Magnet"));
			}

			GameObject prefab = Resources.Load(EffectFolder + "MagnetEffect_B", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);

			MagnetStartTime = Time.time;
		}

		//Destroy Effect
		if (!GameData._Shell && GameObject.FindGameObjectWithTag("Shell") != null) {
			Destroy(GameObject.FindGameObjectWithTag("Shell"));
		}

		if (!GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNextRunning && GameObject.FindGameObjectWithTag("Run") != null) {
			Destroy(GameObject.FindGameObjectWithTag("Run"));
		}

		if (!GameData._Magnet && GameObject.FindGameObjectWithTag("Magnet") != null) {
			Destroy(GameObject.FindGameObjectWithTag("Magnet"));
		}

		// Begin-run ends after the distance since _RunningStartMeters passes the item distance
		// plus _RunningPlus. Example: start 100, item 200, plus 40 ends it once _OnceDistance
		// exceeds 340. Only the CatId 0 form then gets a no-enemy window.
		if (GameData._BeginRunning && GameData._Item_BeginRunDistance != 0 && pet == null &&
		    (GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_BeginRunDistance + GameData._RunningPlus)) {
			
			GameData._Item_BeginRunDistance = 0;
			GameData._BeginRunning = false;
			
			if (CatId == 0) {
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}

		}

		// Same as the block above, but the pet's RunDistancePlus lengthens the distance.
		if (GameData._BeginRunning && GameData._Item_BeginRunDistance != 0 && pet != null &&
		    (GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_BeginRunDistance + GameData._RunningPlus + pet.GetComponent<Pet>().RunDistancePlus)) {
			
			GameData._Item_BeginRunDistance = 0;
			GameData._BeginRunning = false;
			
			if (CatId == 0) {
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
			
		}

		// The end of die-run loses the game: it zeroes the player's bounce, disables jumping
		// through up.flag and, if PlayerBase.F_Die is set, calls CallLiveAgain by name after one
		// second.
		if (GameData._DieRunning && GameData._Item_DieRunDistance != 0 && pet == null &&
		    (GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_DieRunDistance + GameData._RunningPlus)) {
			
			GameData._Item_DieRunDistance = 0;
			GameData._DieRunning = false;
			
			GameData._GameLose = true;
			if (GameObject.FindGameObjectWithTag("Player") != null) {
				GameObject.FindGameObjectWithTag("Player").collider.material.bounciness = 0;
			}
			GameObject.Find("UpButton").GetComponent<up>().flag = false;
			if (PlayerBase.F_Die) {
				Invoke("CallLiveAgain", 1f);
			}
		}

		if (GameData._DieRunning && GameData._Item_DieRunDistance != 0 && pet != null &&
		    (GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_DieRunDistance + GameData._RunningPlus + pet.GetComponent<Pet>().RunDistancePlus)) {
			
			GameData._Item_DieRunDistance = 0;
			GameData._DieRunning = false;
			
			GameData._GameLose = true;
			if (GameObject.FindGameObjectWithTag("Player") != null) {
				GameObject.FindGameObjectWithTag("Player").collider.material.bounciness = 0;
			}
			GameObject.Find("UpButton").GetComponent<up>().flag = false;
			if (PlayerBase.F_Die) {
				Invoke("CallLiveAgain", 1f);
			}
		}

		// Dead-next running uses its own length plus _RunningPlus; plain running below uses
		// _RunningLong alone.
		if (GameData._DeadNextRunning && GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_DeadNextRunningLong + GameData._RunningPlus) {
			GameData._DeadNextRunning = false;
			
			if (CatId == 0) {
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
		}

		if (GameData._Running && GameData._OnceDistance - GameData._RunningStartMeters > GameData._RunningLong) {
			GameData._Running = false;
			
			if (CatId == 0) {
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
		}

		// Magnet, gold and bad states each end once the time since their start passes their
		// duration.
		if (GameData._Magnet && Time.time - GameData._MagnetStartTime > GameData._MagnetTime && GameData._Magnet == true) {
			GameData._Magnet = false;
		}

		if (GameData._Gold && Time.time - GameData._GoldStartTime > GameData._GoldTime && GameData._Gold == true) {
			GameData._Gold = false;
		}
		
		if (GameData._Bad && Time.time - GameData._BadStartTime > GameData._BadTime && GameData._Bad == true) {
			GameData._Bad = false;
		}
    }
	
	void CallLiveAgain() {
		// An unused dead-next player takes priority. Clearing F_Die here also skips the revive
		// board below, and the swap happens on the next FixedUpdate tick.
		if (GameData._Item_DeadNextPlayerID != 0 && !GameData._HasDeadNextRunning) {
			PlayerBase.F_Die = false;
			DeadNextFlag = true;
		}

		if (PlayerBase.F_Die) {
			PlayerBase.F_Die = false;
			ReviveManager.getInstance().Show(true);
		}
	}

	public static int CalculateGameTotalMark() {
		// Example: distance 100, mark 500, bonuses 0.1, 0 and 0.2 give 1200 + 650 = 1850. The cast
		// to int drops any fraction.
		return (int)((GameData._OnceDistance * 12) +
		             (GameData._OnceGameMark * (1f + GameData._StartMarkPlus + GameData._PetMarkPlus + GameData._Item_MarkPlus)));
	}
	
	public static int CalculateGameTotalGolds() {
		// Example: mark 500 with bonuses summing to 0.5 gives 50 × 1.5 = 75 golds.
		return (int)((GameData._OnceGameMark / 10f) *
		             (1 + GameData._GoldPlus + GameData._PetGoldPlus + GameData._Item_GoldPlus + GameData._Item_MonsterGoldPlus));
	}
}
