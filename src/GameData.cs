using UnityEngine;

/// <summary>
/// On "Controllers/Manager" beside Loop: the run's state, shared as statics. Awake starts a new run;
/// the items (_Item_, _m_Item_) come from the pre-fight board and stay. Each physics step of a run
/// under way the distance grows, and the enemy-free period and a timed shell end.
/// </summary>
public class GameData : MonoBehaviour
{
	public enum RUNNING_TYPE
	{
		RUNNING,
		BEGIN_RUNNING,
		DIE_RUNNING,
		DEAD_NEXT_RUNNING,
	}
	
	#region Run
	public static bool _GameStart, _GamePause, _GameDiePause, _GameLose, _DebugMode;
	public static bool _GameShake = true;
	public static bool _Running, _BeginRunning, _DieRunning, _DeadNextRunning, _HasDeadNextRunning;
	public static bool _NoEnemys, _Shell, _Magnet, _Gold, _Bad;
	public static float _NoEnemysTime = 2f;
	public static float _NoEnemysStartTime, _ShellStartTime, _ShellTime, _MagnetStartTime, _MagnetTime;
	public static float _GoldStartTime, _GoldTime, _BadStartTime, _BadTime, _BigStartTime, _BigTime;
	public static float _OnceDistance, _RunningStartMeters, _RunningLong;
	public static int _OnceGameMark, _OnceEatAllEnemysCount;
	public static int _TotalEatStars, _NormalEatStars, _BigEatStars, _NormalOnlyEatStars, _BigOnlyEatStars;
	#endregion
	
	#region Character
	/// <summary>
	/// Goodies and enemies drift _SpeedRate × LineSpeed each physics step.
	/// </summary>
	public static float _SpeedRate = 0.1f;
	public static float _NowSpeed, _NormalSpeed, _RunSpeed;
	public static float _RunningPlus, _MagnetPlayerPlus, _BigTimePlus, _BadTimePlus, _GoldTimePlus, _ShellTimePlus;
	public static float _GoldPlus, _StartMarkPlus, _EnemyMarkPlus, _BreadMarkPlus, _StarMarkPlus, _PetMarkPlus, _PetGoldPlus;
	public static int _PlayerLevel;
	public static string _UpSound = string.Empty;
	#endregion
	
	#region Items
	public static bool _Item_Shell;
	public static int _Item_Shell_ID, _Item_DeadNextPlayerID, _Item_DeadNextPlayer_ID;
	public static float _Item_RunDistance, _m_Item_RunDistance, _Item_MagnetTime, _m_Item_MagnetTime;
	public static float _Item_EnemyToGoldTime, _m_Item_EnemyToGoldTime;
	public static float _Item_BeginRunDistance, _Item_DieRunDistance, _Item_DeadNextRunningLong;
	public static float _Item_EnemyMarkPlus, _Item_MarkPlus, _Item_GoldPlus, _Item_MonsterGoldPlus;
	#endregion
	
	void Awake()
	{
		_GameStart = false;
		_GamePause = false;
		_HasDeadNextRunning = false;
		_OnceDistance = 0;
		_OnceGameMark = 0;
		_OnceEatAllEnemysCount = 0;
		_TotalEatStars = _NormalEatStars = _BigEatStars = _NormalOnlyEatStars = _BigOnlyEatStars = 0;
		PlayerBase.F_Die = false;
		PlayerBase.m_EatCount.Clear();
		Init();
	}
	
	/// <summary>
	/// A new character's run state: no loss, pause, dash or effect, and the bonuses that Loop.Init adds
	/// to start from 0.
	/// </summary>
	public void Init()
	{
		_GameLose = _GameDiePause = false;
		_Running = _BeginRunning = _DieRunning = _DeadNextRunning = false;
		_NoEnemys = _Shell = _Magnet = _Gold = _Bad = false;
		_ShellTime = 0;
		_RunningPlus = _MagnetPlayerPlus = _GoldTimePlus = 0;
	}
	
	/// <summary>
	/// Starts a dash of that kind from the current distance; Loop ends it.
	/// </summary>
	public static void Running(RUNNING_TYPE type)
	{
		_RunningStartMeters = _OnceDistance;
		switch(type)
		{
		case RUNNING_TYPE.RUNNING:
			_Running = true;
			break;
		case RUNNING_TYPE.BEGIN_RUNNING:
			_BeginRunning = true;
			break;
		case RUNNING_TYPE.DIE_RUNNING:
			_DieRunning = true;
			break;
		case RUNNING_TYPE.DEAD_NEXT_RUNNING:
			_DeadNextRunning = true;
			break;
		}
	}
	
	void FixedUpdate()
	{
		if(!_GameStart || _GamePause || _GameDiePause)
		{
			return;
		}
		if(ReviveManager.getInstance().m_Board.gameObject.activeSelf || BalanceManager.getInstance().m_Board.gameObject.activeSelf)
		{
			return;
		}
		// A deadly hit, once its pause is over: the death dash with its item, or else the run is lost
		// and Loop offers the successor or the revive board.
		if(PlayerBase.F_Die && !_GameLose && !_DieRunning)
		{
			if(_Item_DieRunDistance != 0)
			{
				Running(RUNNING_TYPE.DIE_RUNNING);
			}
			else
			{
				_GameLose = true;
				GetComponent<Loop>().Invoke("CallLiveAgain", 1f);
			}
		}
		if(_GameLose)
		{
			return;
		}
		
		_NowSpeed = (_Running || _BeginRunning || _DieRunning || _DeadNextRunning) ? _RunSpeed : _NormalSpeed;
		_OnceDistance += _NowSpeed * Time.fixedDeltaTime;
		
		if(_NoEnemys && Time.time - _NoEnemysStartTime > _NoEnemysTime)
		{
			_NoEnemys = false;
		}
		// A shell from an item has no time and lasts until an enemy breaks it.
		if(_Shell && _ShellTime > 0 && Time.time - _ShellStartTime > _ShellTime)
		{
			_Shell = false;
			_ShellTime = 0;
		}
	}
}
