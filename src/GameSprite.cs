/*
 * Drives one scrolling enemy or pickup in a side-scrolling run. On the first physics step, Init
 * copies its tuning from the GlobalConfigData row with the same ID. After that, FixedUpdate
 * scrolls it left, bobs it around its spawn height, pulls non-enemies toward the "Player" object
 * while a running state or the magnet is on, and swaps it for a configured counterpart while Gold
 * or Bad mode is on, unless the game is paused or a revive or balance board is showing.
 * OnTriggerEnter scores it, destroys it or kills the player when a "Shell" object or an object on
 * layer 12 touches it. Eaten Goodies also start timed GameData effects chosen by their Feature.
 */
using UnityEngine;

public class GameSprite : MonoBehaviour 
{
	public  int       ID                        = 0;
	public  int       Mark                      = 0;
	public  bool      Static                    = false;
	/// <summary>
	/// "Other" is also handled: it loads its data from the Goodies table in Init, but FixedUpdate
	/// then leaves it unmoved, unchanged and never destroyed.
	/// </summary>
	public  string    ActorType                 = string.Empty;//"Goodie" "Enemy"
	/// <summary>
	/// When true, FixedUpdate scrolls and bobs the sprite and destroys it past x = -10. When false,
	/// this script only destroys it past x = -20.
	/// </summary>
	public  bool      Standalone                = true;
	public  Transform myTrans                   = null;
	/// <summary>
	/// Spawn position captured in Start; the bob limits are offsets from its y.
	/// </summary>
	public  Vector3   myPos                     = Vector3.zero;
	public  GameObject Pet                      = null;
	public  string     PrefabName               = string.Empty;
	/// <summary>
	/// UpperLimit and LowerLimit are added to myPos.y. Reaching the upper bound sets UpDownFlag to
	/// false and reaching the lower bound sets it to true. When both hold in the same step, the
	/// lower check runs second and wins. Init replaces both defaults from config when a matching
	/// row exists.
	/// </summary>
	public  float      UpperLimit               = 3f;
	public  float      LowerLimit               = 6f;
	public  float      LineSpeed                = 1f;
	public  float      UpDownSpeed              = 1f;
	public  bool       CanChange                = false;
	public  int        ChangeID                 = 0;
	public  string     ChangeActor              = string.Empty;
	public  int        Level                    = 1;
	public  string     ChangeOthersType         = string.Empty;
	public  string     Feature                  = string.Empty;
	public  string     EnemysFolder             = "Prefabs/Enemys/";
	public  string     GoodiesFolder            = "Prefabs/Goodies/";
	/// <summary>
	/// True bobs upward and false downward. Change_Actor copies it to the replacement sprite so the
	/// bob keeps its direction.
	/// </summary>
	public  bool       UpDownFlag               = true;
	/// <summary>
	/// FixedUpdate sets SuckSpeed each step: r_SuckSpeed (15) during any running state, otherwise
	/// w_SuckSpeed (7), which applies when only the magnet triggered the pull.
	/// </summary>
	private float      SuckSpeed                = 15f;
	private float      w_SuckSpeed              = 7f;
	private float      r_SuckSpeed              = 15f;
	public  float      RunDistancePlus          = 0;
	public  float      ShellTimePlus            = 0;
	public  float      MagnetTimePlus           = 0;
	public  float      GoldTimePlus             = 0;
	public  float      BadTimePlus              = 0f;
	public  float      BigTimePlus              = 0;
	public  bool       PopupMark                = false;
	/// <summary>
	/// Set by the first Init call, so config loads once. Standalone movement also waits for it.
	/// </summary>
	public  bool       HasInit                  = false;
	public  Transform  PlayerTrans              = null;
	/// <summary>
	/// Lets the die or eaten sound play at most once per sprite, even if its trigger fires again
	/// before it is destroyed.
	/// </summary>
	public  bool       PlayOnceSound            = false;
	public string DieSound = string.Empty;
	public string EatedSound = string.Empty;
	
	void Start () 
	{
		myTrans = gameObject.transform;
		myPos = myTrans.position;
		// The pet may not exist yet at Start, so FixedUpdate keeps retrying while Pet is null.
		Pet = GameObject.FindGameObjectWithTag("Pet");
	}
	
	void FixedUpdate () 
	{
		// Runs before the pause guards, so config is loaded even if the first physics steps happen
		// while paused.
		Init();
		
		if(!Loop._HasBeginAnim)
		{
			return;
		}
		if(GameData._GamePause)
		{
			return;
		}
		if(GameData._GameDiePause)
		{
			return;
		}
		if(ReviveManager.getInstance().m_Board.gameObject.activeSelf)
		{
			return;
		}
		if(BalanceManager.getInstance().m_Board.gameObject.activeSelf)
		{
			return;
		}
		
		if(GameData._DebugMode)
		{
			return;
		}
		
		// "Other" sprites return here, skipping the pull, movement, changes and off-screen
		// destruction below.
		if(ActorType == "Other")
		{
			return;
		}
		
		if(Pet == null)
		{
			Pet = GameObject.FindGameObjectWithTag("Pet");
		}
		
		if(GameObject.FindGameObjectWithTag("Player") != null)
		{
			PlayerTrans = GameObject.FindGameObjectWithTag("Player").transform;
		}
		
		
		if(GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNextRunning)
		{
			SuckSpeed = r_SuckSpeed;
		}
		else
		{
			SuckSpeed = w_SuckSpeed;
		}
		
		// The magnet is added to the running states here, so pickups are pulled during either.
		if(GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNextRunning || GameData._Magnet)
		{
			if(ActorType != "Enemy")
			{
				if(GameObject.FindGameObjectWithTag("Player") != null)
				{
					PlayerTrans = GameObject.FindGameObjectWithTag("Player").transform;
				}
				if(PlayerTrans != null)
				{
					// Only the x gap is tested, so any sprite already left of the player (negative
					// gap) is pulled as well. Example: a sprite at x = 6 with the player at x = 2
					// gives 4 < 5, so it is pulled. Each step closes gap × fixedDeltaTime ×
					// SuckSpeed, which is 30% of the gap at 0.02 s and speed 15.
					if(gameObject.transform.position.x - PlayerTrans.position.x < 5f)
					{
						gameObject.transform.position = gameObject.transform.position + new Vector3((PlayerTrans.position.x - gameObject.transform.position.x) * Time.fixedDeltaTime * SuckSpeed, (PlayerTrans.position.y - gameObject.transform.position.y) * Time.fixedDeltaTime * SuckSpeed, 0);
						// Returning skips scrolling, bobbing, Gold/Bad changes and the off-screen
						// check while the pull lasts.
						return;
					}
				}
			}
		}
		
		
		if(Standalone)
		{
			if(HasInit)
			{
				if(GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNextRunning)
				{
					// The shift is per physics step, not scaled by time. While running it is
					// multiplied by _RunSpeed/_NormalSpeed. Example: run speed twice normal,
					// _SpeedRate 0.1 and LineSpeed 1 move it 0.2 units left per step.
					gameObject.transform.position += Vector3.left * (GameData._RunSpeed / GameData._NormalSpeed * GameData._SpeedRate * LineSpeed);
				}
				else
				{
					gameObject.transform.position += Vector3.left * GameData._SpeedRate * LineSpeed;
				}
				
				if(UpDownFlag == true)
				{
					// Bobbing starts only once the sprite has scrolled left of x = 7, while the
					// limit checks below run at any x.
					if(gameObject.transform.position.x < 7f)
					{
						gameObject.transform.position += Vector3.up * UpDownSpeed * Time.deltaTime;
					}
				}
				else if(UpDownFlag == false)
				{
					if(gameObject.transform.position.x < 7f)
					{
						gameObject.transform.position += Vector3.down * UpDownSpeed * Time.deltaTime;
					}
				}
			}
			if(gameObject.transform.position.y >= myPos.y + UpperLimit)
			{
				UpDownFlag = false;
			}
			if(gameObject.transform.position.y <= myPos.y + LowerLimit)
			{
				UpDownFlag = true;
			}
		}

		// Called every step while the mode is on. Change_Actor itself filters by distance, type
		// and CanChange.
		if(GameData._Gold)
		{
			Change_Actor("Gold");
		}

		if(GameData._Bad)
		{
			Change_Actor("Bad");
		}
		
		if(Standalone)
		{
			// Standalone sprites go at x < -10, others at x < -20.
			if(gameObject.transform.position.x < -10f)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			if(gameObject.transform.position.x < -20f)
			{
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Takes the first row whose ID matches, then stops. With no match, the inspector values stay.
	/// The enemy table supplies DieSound; the goodie table supplies the effect-time bonuses and
	/// EatedSound, and "Other" reads from it too.
	/// </summary>
	void Init()
	{
		if(HasInit)
		{
			return;
		}
		
		HasInit = true;
		
		if(ActorType == "Enemy")
		{
			if(GlobalConfigData._Enemys.Count > 0)
			{
				for(int i = 0; i < GlobalConfigData._Enemys.Count; i++)
				{
					if(GlobalConfigData._Enemys[i].ID == ID)
					{
						Mark = GlobalConfigData._Enemys[i].Mark;
						Static = GlobalConfigData._Enemys[i]._Static;
						UpperLimit = GlobalConfigData._Enemys[i].UpperLimit;
						LowerLimit = GlobalConfigData._Enemys[i].LowerLimit;
						UpDownSpeed = GlobalConfigData._Enemys[i].UpDownSpeed;
						LineSpeed = GlobalConfigData._Enemys[i].LineSpeed;
						PrefabName = GlobalConfigData._Enemys[i].PrefabName;
						CanChange = GlobalConfigData._Enemys[i].CanChange;
						ChangeID = GlobalConfigData._Enemys[i].ChangeID;
						ChangeActor = GlobalConfigData._Enemys[i].ChangeActor;
						Level = GlobalConfigData._Enemys[i].Level;
						ChangeOthersType = GlobalConfigData._Enemys[i].ChangeOthersType;
						Feature = GlobalConfigData._Enemys[i].Feature;
						DieSound = GlobalConfigData._Enemys[i].DieSound;
						PopupMark = GlobalConfigData._Enemys[i].PopupMark;
						break;
					}
				}
			}
		}
		
		if(ActorType == "Goodie" || ActorType == "Other")
		{
			if(GlobalConfigData._Goodies.Count > 0)
			{
				for(int i = 0; i < GlobalConfigData._Goodies.Count; i++)
				{
					if(GlobalConfigData._Goodies[i].ID == ID)
					{
						Mark = GlobalConfigData._Goodies[i].Mark;
						Static = GlobalConfigData._Goodies[i]._Static;
						UpperLimit = GlobalConfigData._Goodies[i].UpperLimit;
						LowerLimit = GlobalConfigData._Goodies[i].LowerLimit;
						UpDownSpeed = GlobalConfigData._Goodies[i].UpDownSpeed;
						LineSpeed = GlobalConfigData._Goodies[i].LineSpeed;
						PrefabName = GlobalConfigData._Goodies[i].PrefabName;
						CanChange = GlobalConfigData._Goodies[i].CanChange;
						ChangeID = GlobalConfigData._Goodies[i].ChangeID;
						ChangeActor = GlobalConfigData._Goodies[i].ChangeActor;
						Level = GlobalConfigData._Goodies[i].Level;
						ChangeOthersType = GlobalConfigData._Goodies[i].ChangeOthersType;
						Feature = GlobalConfigData._Goodies[i].Feature;
						RunDistancePlus = GlobalConfigData._Goodies[i].RunDistancePlus;
						ShellTimePlus = GlobalConfigData._Goodies[i].ShellTimePlus;
						MagnetTimePlus = GlobalConfigData._Goodies[i].MagnetTimePlus;
						GoldTimePlus = GlobalConfigData._Goodies[i].GoldTimePlus;
						BigTimePlus = GlobalConfigData._Goodies[i].BigTimePlus;
						BadTimePlus = GlobalConfigData._Goodies[i].BadTimePlus;
						PopupMark = GlobalConfigData._Goodies[i].PopupMark;
						EatedSound = GlobalConfigData._Goodies[i].EatedSound;
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// "Gold" turns a CanChange enemy whose x is less than 4 past the player into the goodie row
	/// matching ChangeID. "Bad" turns a goodie into the matching enemy row. Both load the prefab
	/// from the folder plus PrefabName and spawn it at this position. PlayerTrans must have been
	/// set by FixedUpdate, otherwise nothing happens.
	/// </summary>
	void Change_Actor(string changetype)
	{
		if(changetype == "Gold")
		{
			if(PlayerTrans != null)
			{
				if(gameObject.transform.position.x - PlayerTrans.position.x < 4f && ActorType == "Enemy" && CanChange == true)
				{
					if(GlobalConfigData._Goodies.Count > 0)
					{
						for(int i = 0; i < GlobalConfigData._Goodies.Count; i++)
						{
							if(GlobalConfigData._Goodies[i].ID == ChangeID)
							{
								GameObject prefab = Resources.Load(GoodiesFolder + GlobalConfigData._Goodies[i].PrefabName, typeof(GameObject)) as GameObject;
								GameObject goodie = (GameObject)Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
								goodie.GetComponent<GameSprite>().UpDownFlag = UpDownFlag;
								break;
							}
						}
					}
					// Destroyed even when no row matches ChangeID, so the sprite just vanishes. Destroy
					// waits for the frame's end, so CanChange keeps later physics steps from swapping again.
					CanChange = false;
					Destroy(gameObject);
				}
			}
		}
		
		if(changetype == "Bad")
		{
			if(PlayerTrans != null)
			{
				if(gameObject.transform.position.x - PlayerTrans.position.x < 4f && ActorType == "Goodie" && CanChange == true)
				{
					if(GlobalConfigData._Enemys.Count > 0)
					{
						for(int i = 0; i < GlobalConfigData._Enemys.Count; i++)
						{
							if(GlobalConfigData._Enemys[i].ID == ChangeID)
							{
								GameObject prefab = Resources.Load(EnemysFolder + GlobalConfigData._Enemys[i].PrefabName, typeof(GameObject)) as GameObject;
								GameObject enemy = (GameObject)Instantiate(prefab, gameObject.transform.position, Quaternion.identity);
								enemy.GetComponent<GameSprite>().UpDownFlag = UpDownFlag;
								break;
							}
						}
					}
					CanChange = false;
					Destroy(gameObject);
				}
			}
		}

	}


	/// <summary>
	/// Hides the "Body" child, shows the "Particles" child and schedules Dead two seconds later. If
	/// either child is missing it returns before scheduling, so the sprite is not destroyed here.
	/// </summary>
	public void EatMe()
	{
		if(GameData._DebugMode)
		{
			return;
		}
		if(gameObject.transform.FindChild("Body") == null)
		{
			return;
		}
		GameObject GObody = gameObject.transform.FindChild("Body").gameObject;
		if(GObody != null)
		{
			GObody.SetActive(false);
		}
		else
		{
			return;
		}
		
		Transform ParticlesTrans = gameObject.transform.FindChild("Particles");
		if(ParticlesTrans == null)
		{
			return;
		}
		GameObject Particles = ParticlesTrans.gameObject;
		if(Particles != null)
		{
			Particles.SetActive(true);
		}
		else
		{
			return;
		}
		
		Invoke("Dead", 2);
	}


	void OnTriggerEnter(Collider other)
	{
		if(GameData._DebugMode)
		{
			return;
		}
		
		// Only enemies react to a "Shell"-tagged collider. Disabling the collider stops further
		// triggers, so the hit scores once.
		if(other.gameObject.tag == "Shell" && ActorType == "Enemy")
		{
			if(animation[PrefabName + "_die"] != null)
			{
				animation.Play(PrefabName + "_die");
			}
			gameObject.collider.enabled = false;
			PlayerBase.RecodeEatCount(gameObject);
			
			// Example: Mark 10 with enemy bonuses 0.2 and 0.1 gives 13. A pet bonus of 0.5 raises
			// it to 19.5, and CeilToInt credits 20.
			float MarkT = Mark * (GameData._EnemyMarkPlus + GameData._Item_EnemyMarkPlus + 1f);
			if(Pet != null)
			{
				MarkT *= Pet.GetComponent<Pet>().EnemyMarkPlus + 1f;
			}
			GameData._OnceGameMark += Mathf.CeilToInt(MarkT);
			GameData._OnceEatAllEnemysCount += 1;
			
			FightUiManager.getInstance().SetMark();
			FightUiManager.getInstance().ShowSignSorce();
			if(PopupMark)
			{
				FightUiManager.getInstance().ShowFlyLabel(Mathf.CeilToInt(MarkT), gameObject.transform.position);
			}
			
			if(!PlayOnceSound)
			{
				PlayOnceSound = true;
				GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound(DieSound);
			}
			
			TaskData.CheckCurrentGrowTaskisFinish();
			return;
		}
		if(other.gameObject.layer == 12)
		{
			if(ActorType == "Enemy")
			{
				// && binds tighter than ||, so this reads as (CatId 1 and Level below the
				// player's) or shell or any running state.
				if(Loop.CatId == 1 && Level < GameData._PlayerLevel || GameData._Shell || GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNextRunning)
				{
					iTween.ShakePosition(Camera.main.gameObject, Vector3.one * 0.2f, 0.5f);
					if(animation[PrefabName + "_die"] != null)
					{
						animation.Play(PrefabName + "_die");
					}
					gameObject.collider.enabled = false;
					PlayerBase.RecodeEatCount(gameObject);
					float MarkT = Mark * (GameData._EnemyMarkPlus + GameData._Item_EnemyMarkPlus + 1f);
					if(Pet != null)
					{
						MarkT *= Pet.GetComponent<Pet>().EnemyMarkPlus + 1f;
					}
					GameData._OnceGameMark += Mathf.CeilToInt(MarkT);
					GameData._OnceEatAllEnemysCount += 1;
					FightUiManager.getInstance().SetMark();
					FightUiManager.getInstance().ShowSignSorce();
					if(PopupMark)
					{
						FightUiManager.getInstance().ShowFlyLabel(Mathf.CeilToInt(MarkT), gameObject.transform.position);
					}
					
					if(!PlayOnceSound)
					{
						PlayOnceSound = true;
						GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound(DieSound);
					}
					
					TaskData.CheckCurrentGrowTaskisFinish();
				}
 				// This is checked separately from the eat branch. The player dies when CatId is 0,
 				// or when CatId is 1 and Level is above the player's, provided no running state,
 				// shell or _NoEnemys is active. At CatId 1 with equal levels the enemy is neither
 				// eaten nor fatal.
 				if(!PlayerBase.F_Die)
 				{
					if(Level > GameData._PlayerLevel && Loop.CatId == 1 || Loop.CatId == 0)
					{
						if(!GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNextRunning && !GameData._Shell && !GameData._NoEnemys)
						{
							gameObject.collider.enabled = false;
							
							iTween.ShakePosition(Camera.main.gameObject, Vector3.one * 0.3f, 1f);
							
							if(!PlayOnceSound)
							{
								PlayOnceSound = true;
								GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("r_ch_die");
								GameObject.Find("SoundManager").GetComponent<SoundController>().Stop_Music();
							}
							if(GameData._GameShake)
							{
				                Handheld.Vibrate();
							}
							
							// F_Die blocks repeat deaths. _GameDiePause freezes every sprite's
							// FixedUpdate until DieNextStep clears it one second later.
							PlayerBase.F_Die = true;
							GameData._GameDiePause = true;
							Invoke("DieNextStep", 1f);
						}
					}
				}
			}
			if(ActorType == "Goodie")
			{
				gameObject.collider.enabled = false;
				PlayerBase.RecodeEatCount(gameObject);
				// Star scores use the star multipliers, Sugar uses the bread multipliers, and any
				// other Feature adds the raw Mark.
				float MarkT = 0;
				if(Feature == "Star")
				{
					MarkT = Mark * (GameData._StarMarkPlus + 1f);
					if(Pet != null)
					{
						MarkT *= Pet.GetComponent<Pet>().StarMarkPlus + 1f;
					}
					GameData._OnceGameMark += Mathf.CeilToInt(MarkT);
				}
				else if(Feature == "Sugar")
				{
					MarkT = Mark * (GameData._BreadMarkPlus + 1f);
					if(Pet != null)
					{
						MarkT *= Pet.GetComponent<Pet>().BreadMarkPlus + 1f;
					}
					GameData._OnceGameMark += Mathf.CeilToInt(MarkT);
				}
				else
				{
					GameData._OnceGameMark += Mark;
					MarkT = Mark;
				}
				FightUiManager.getInstance().SetMark();
				FightUiManager.getInstance().ShowSignSorce();
				
				// Hides the body and schedules destruction, so the effects below still run on this
				// object this frame.
				EatMe();
				
				TaskData.CheckCurrentGrowTaskisFinish();
				
				if(PopupMark)
				{
					FightUiManager.getInstance().ShowFlyLabel(Mathf.CeilToInt(MarkT), gameObject.transform.position);
				}
				
				if(!PlayOnceSound)
				{
					PlayOnceSound = true;
					GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound(EatedSound);
				}

				// Big mode replaces _BigTime instead of adding to it. From CatId 0, the player
				// clone's velocity and position are stored on Loop before the clone is destroyed,
				// and CatId switches to 1.
				if(Feature == "Big" && !GameData._GameLose && !GameData._DieRunning)
				{
					GameData._BigTime = GameData._BigTimePlus + BigTimePlus;
					if(Pet != null)
					{
						GameData._BigTime += Pet.GetComponent<Pet>().BigTimePlus;
					}
					FightUiManager.getInstance().m_FightUiBoard.ShowBigTimeBar(GameData._BigTime);
					if(Loop.CatId == 0)
					{
						GameObject.Find("Manager").GetComponent<Loop>().CatVelocity = GameObject.Find(Loop.PlayerPrefabName + "(Clone)").rigidbody.velocity;
						GameObject.Find("Manager").GetComponent<Loop>().CatPos = GameObject.Find(Loop.PlayerPrefabName + "(Clone)").transform.position;
						if(GameObject.Find(Loop.PlayerPrefabName + "(Clone)") != null)
						{
							Destroy(GameObject.Find(Loop.PlayerPrefabName + "(Clone)"));
						}
					}
					Loop.CatId = 1;
					GameData._BigStartTime = Time.time;
				}
				
				// Each star raises the total and the counters for the current CatId, and resets
				// the streak counter of the other one.
				if(Feature == "Star")
				{
					GameData._TotalEatStars++;
					if(Loop.CatId == 0)
					{
						GameData._NormalEatStars++;
						GameData._NormalOnlyEatStars++;
						GameData._BigOnlyEatStars = 0;
					}
					else
					{
						GameData._BigEatStars++;
						GameData._BigOnlyEatStars++;
						GameData._NormalOnlyEatStars = 0;
					}
				}
				
				// A Run pickup is ignored while any running state is active. _RunningLong is a
				// distance passed to the bar as its third argument.
				if(Feature == "Run" && !GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNextRunning && !GameData._GameLose)
				{
					GameData.Running(GameData.RUNNING_TYPE.RUNNING);
					GameData._RunningLong = RunDistancePlus + GameData._RunningPlus;
					PlayerBase.ShakeFlag = false;
					if(Pet != null)
					{
						GameData._RunningLong += Pet.GetComponent<Pet>().RunDistancePlus;
					}
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID, 0 , (int)GameData._RunningLong, true);
				}
				
				if(Feature == "Magnet" && !GameData._GameLose && !GameData._DieRunning)
				{
					GameData._Magnet = true;
					GameData._MagnetTime = MagnetTimePlus + GameData._MagnetPlayerPlus + GameData._Item_MagnetTime;
					if(Pet != null)
					{
						GameData._MagnetTime += Pet.GetComponent<Pet>().MagnetTimePlus;
					}
					GameData._MagnetStartTime = Time.time;
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID, GameData._MagnetTime, 0, false);
				}
				
				// Shell does not refresh while a shell is active, unlike Magnet and Big, which
				// overwrite their time on each pickup. Gold and Bad exclude each other: neither
				// starts while the other is on.
				if(Feature == "Shell" && !GameData._Shell && !GameData._GameLose && !GameData._DieRunning)
				{
					GameData._Shell = true;
					GameData._ShellTime = ShellTimePlus + GameData._ShellTimePlus;
					if(Pet != null)
					{
						GameData._ShellTime += Pet.GetComponent<Pet>().ShellTimePlus;
					}
					GameData._ShellStartTime = Time.time;
				}
				
				if(Feature == "Gold" && !GameData._Bad && !GameData._GameLose)
				{
					GameData._Gold = true;
					GameData._GoldTime = GameData._GoldTimePlus + GoldTimePlus + GameData._Item_EnemyToGoldTime;
					if(Pet != null)
					{
						GameData._GoldTime += Pet.GetComponent<Pet>().GoldTimePlus;
					}
					GameData._GoldStartTime = Time.time;
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID, GameData._GoldTime, 0, false);
				}
				
				if(Feature == "Bad" && !GameData._Gold && !GameData._GameLose)
				{
					GameData._Bad = true;
					GameData._BadTime = GameData._BadTimePlus + BadTimePlus;
					if(Pet != null)
					{
						GameData._BadTime += Pet.GetComponent<Pet>().BadTimePlus;
					}
					GameData._BadStartTime = Time.time;
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID, GameData._BadTime, 0, false);
				}
				
				// Without a "Particles" child, EatMe returned before scheduling Dead, so the
				// sprite is destroyed at once here.
				if(gameObject.transform.FindChild("Particles") == null)
				{
					Destroy(gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Called by name through Invoke from EatMe.
	/// </summary>
	void Dead()
	{
		Destroy(gameObject);
	}
	
	void FinishDisplay()
	{
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Runs one second after a player death. It clears the pause set in OnTriggerEnter so sprites
	/// move again, then rechecks the grow task.
	/// </summary>
	void DieNextStep()
	{
		GameData._GameDiePause = false;
		TaskData.CheckCurrentGrowTaskisFinish();
	}
}
