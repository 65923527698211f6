using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Main menu board. It registers itself with MainGameManager, shows the selected role and pet, and
/// drives the task list and the task gift button.
/// </summary>
public class MainGameBoard : MonoBehaviour
{
	public GameObject Effect;//渐消特效
	public GameObject LineEffect;//线条特效
	
	public GameObject hao_obj;//显示豪华著玩家的象征
	public GameObject unFinishObj;//未开通信息板
	public tk2dTextMesh m_NameLabel;//角色名称
	public tk2dTextMesh m_NameTips;//角色介绍
	
	public GameObject RoleObj;//站位
	public Vector3 m_RolePos;//角色位置
	public Vector3 m_PetPos;//宠物位置
	
	public GameObject m_MoveObj;//移动用的点
	public GameObject m_Role;//角色
	public GameObject m_Pet;//宠物
	
	public GameObject m_TaskGiftObj;//任务礼包的按钮
	public GameObject m_OpenUrlButton;
	private GameObject taskrollObj;//正在滚动的物件名称
	public List<PauseTaskItem> m_TaskItemList;

	// Use this for initialization
	void Awake ()
	{
        
		// Task configurations are loaded before player data, so ReFreshTask in Init has TaskData
		// to read.
		BuildTaskConfigurations.getInstance().GetTaskConfigurations();//初始化关卡数据
		MainGameManager.getInstance().m_Board = this;//加入单例里面
		// Player data must be loaded before m_Vip is read and before Init refreshes the task list.
		PlayerData.getInstance().LoadData();//加载数据
		if(PlayerData.getInstance().m_Vip == 1)
		{
			hao_obj.SetActive(true);
		}
		else
		{
			hao_obj.SetActive(false);
		}
		unFinishObj.SetActive(false);
		Init();//初始化
		// Tells the shop that it was opened from this board.
		ShopManager.getInstance().m_FromBoard = FROMBOARD.MAINGAME;
	}
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	//初始化
	void Init()
	{
		// The URL button is only switched on here, for the telecom channel. It is never switched
		// off in this class.
		if(GameConfig.Channel == GameChannel.Channel_Telecom)
		{
			m_OpenUrlButton.SetActive(true);
		}
		ReFreshTask();//刷新任务界面
        // Old models are destroyed now, and new ones are built 0.2 seconds later by _invokeReFreshMod.
        UnityEngine.Object.Destroy(m_Role);//删除角色
		UnityEngine.Object.Destroy(m_Pet);//删除宠物
		Invoke("_invokeReFreshMod",0.2f);
	}

	
	
	/// <summary>
	/// Each task item is filled from the current task list at the same position, so
	/// TaskData.m_CurrentTaskList needs at least as many entries as m_TaskItemList.
	/// </summary>
	public void ReFreshTask()//刷新任务界面
	{
		for(int i =0;i<m_TaskItemList.Count;i++)
		{
			m_TaskItemList[i].ReFresh(TaskData.m_CurrentTaskList[i]);
		}
		//检测进度
		if(PlayerData.getInstance().m_FinishTaskNum>=TaskData.m_GrowTaskGiftList[(PlayerData.getInstance().m_GrowTaskGiftIndex)].m_TaskNum)
		{
			// On the last gift index the progress is reset to 0 and the idle animation plays, so
			// the last gift never shows as ready.
			if(PlayerData.getInstance().m_GrowTaskGiftIndex>=TaskData.m_GrowTaskGiftList.Count-1)
			{
				PlayerData.getInstance().m_FinishTaskNum = 0;
				m_TaskGiftObj.animation.Play("taskgift_Animation");
			}
			else
			{
				// Progress has reached the gift's task count, so the ready animation plays.
				m_TaskGiftObj.animation.Play("taskgift_02Animation");
			}
		}
		else
		{
			m_TaskGiftObj.animation.Play("taskgift_Animation");
		}
	}
	
	/// <summary>
	/// Runs through Invoke 0.2 seconds after Init, so the Destroy calls made there have already
	/// taken effect.
	/// </summary>
	void _invokeReFreshMod()//延迟刷新角色，保证物件创造
	{
		ReFreshMod();//调用代码创造角色
	}
	
	
	public void ReFreshMod()//生成角色，根据数据生成
	{
		
		m_NameLabel.text = PlayerData.getInstance().GetPlayerInformation(PlayerData.getInstance().m_CurrentSelectRoleID).ShowName;//角色名称文本
		m_NameTips.text = PlayerData.getInstance().GetPlayerInformation(PlayerData.getInstance().m_CurrentSelectRoleID).Descriptions;//介绍文本
		
		UnityEngine.Object.Destroy(m_Role);//先删除已有
		// Only the first player config whose ID matches is created. If none matches, m_Role stays
		// destroyed and Show(true) would fail on it.
		foreach(GlobalConfigData.Player player in GlobalConfigData._Players)
		{
			if(PlayerData.getInstance().m_CurrentSelectRoleID == player.ID)
			{
				UnityEngine.Object p = Resources.Load("UI_Prefabs/"+player.PrefabName);//先读取路径
				m_Role = UnityEngine.Object.Instantiate(p) as GameObject;//实例化该物件
				// Z is fixed at 5 for depth, and only the x and y of m_RolePos are used.
				m_Role.transform.localPosition = new Vector3(m_RolePos.x,m_RolePos.y,5);//设置位置
				m_Role.transform.localScale = new Vector3 (2.2f, 2.2f, 1.0f);//特殊放大倍数
				Loop.PlayerID = PlayerData.getInstance().m_CurrentSelectRoleID;
				// The role is parented under m_MoveObj after its position is set. The pet is never
				// parented.
				m_Role.transform.parent = m_MoveObj.transform;//设置父子物件关系，方便管理
				break;
			}
		}
		
		UnityEngine.Object.Destroy(m_Pet);//先删除已有
		// A pet ID of 0 means no pet, so nothing is created.
		if(PlayerData.getInstance().m_CurrentSelectPetID !=0)
		{
		foreach(GlobalConfigData.Pet pet in GlobalConfigData._Pets)
		{
			if(PlayerData.getInstance().m_CurrentSelectPetID == pet.ID)
			{
			UnityEngine.Object p = Resources.Load("UI_Prefabs/"+pet.PrefabName);//先读取路径
			m_Pet = UnityEngine.Object.Instantiate(p) as GameObject;//实例化该物件
			m_Pet.transform.localPosition = new Vector3(m_PetPos.x,m_PetPos.y,5);//设置位置
			Loop.PetID = PlayerData.getInstance().m_CurrentSelectPetID;
			break;
			}
		}
		}
	}
	

	
	
	/// <summary>
	/// Input is locked for the whole transition. RemoveLock, passed as the LineEffect callback,
	/// unlocks it again when the 0.2 second animation ends.
	/// </summary>
	public void Show(bool b,EZAnimation.CompletionDelegate del)//是否显示该界面
	{
		GameManager.getInstance().OpUnLock = false;
		if(b == true)
		{
			ShopManager.getInstance().m_FromBoard = FROMBOARD.MAINGAME;
			gameObject.SetActive(true);
			if(PlayerData.getInstance().m_Vip == 1)
			{
				hao_obj.SetActive(true);
			}
			else
			{
				hao_obj.SetActive(false);
			}
			// Init destroys the role and pet and rebuilds them 0.2 seconds later. m_Role below is
			// the old instance, not the new one, and is gone if the board was shown again before
			// the rebuild.
			Init();//初始化
			
			#region 动画处理
			// Rotation, scale and position are reset to their start values first, so each
			// animation always plays its full range.
			Effect.transform.localRotation = new Quaternion (0.0f, 0.0f, 0.0f, 0f);
			Effect.transform.eulerAngles = new Vector3 (0f, 90f, 0f);
			AnimateRotation.Do(
				Effect, 
				EZAnimation.ANIM_MODE.To, 
				new Vector3 (0f, 0f, 0f), 
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 
				0.2f, 
				0f, 
				null,//无用参数
				null//无用参数
				);
			
			Effect.transform.localScale = new Vector3 (0.5f, 0.5f, 1.0f);//缩放大小
			AnimateScale.Do(
				Effect,  
				EZAnimation.ANIM_MODE.To, 
				new Vector3 (1, 1, 1.0f),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 
				0.2f,//渐变时间
				0f, //延迟时间
				null,//无用参数
				null//无用参数
				);
			
			
			LineEffect.transform.localPosition = new Vector3 (6, 0, 0);//位置以及相应的效果
			AnimatePosition.Do(
				LineEffect,  
				EZAnimation.ANIM_MODE.To, 
				new Vector3(0, 0, 0),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 
				0.2f,//渐变时间
				0f, //延迟时间
				null,//无用参数
				MainGameManager.getInstance().RemoveLock//关键参数
				);
			#endregion
			if(m_Role != null)
			{
			m_Role.SetActive(true);
			}
		}
		else
		{
			// The role and pet may not exist yet if hiding happens before _invokeReFreshMod has run.
			if(m_Role != null)
			{
			m_Role.SetActive(false);
			}
			if(m_Pet != null)
			{
			m_Pet.SetActive(false);
			}

			
			#region 动画处理
			Effect.transform.localRotation = new Quaternion (0.0f, 0.0f, 0.0f, 0f);
			Effect.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
			AnimateRotation.Do(
				Effect, 
				EZAnimation.ANIM_MODE.To, 
				new Vector3 (0f, 90f, 0f), 
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 
				0.2f, 
				0f, 
				null,//无用参数
				del
				);
			
			Effect.transform.localScale = new Vector3 (1, 1, 1.0f);//缩放大小
			AnimateScale.Do(
				Effect,  
				EZAnimation.ANIM_MODE.To, 
				new Vector3 (0.5f, 0.5f, 1.0f),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 
				0.2f,//渐变时间
				0f, //延迟时间
				null,//无用参数
				null//无用参数
				);
			
			
			LineEffect.transform.localPosition = new Vector3 (0, 0, 0);//位置以及相应的效果
			AnimatePosition.Do(
				LineEffect,  
				EZAnimation.ANIM_MODE.To, 
				new Vector3(6, 0, 0),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 
				0.2f,//渐变时间
				0f, //延迟时间
				null,//无用参数
				MainGameManager.getInstance().RemoveLock//关键参数
				);
			#endregion
		}
	}
	
	/// <summary>
	/// The three task items roll one after another, 0.4 seconds apart. This needs at least three
	/// items in m_TaskItemList.
	/// </summary>
	public void ReFreshTaskAnimation()
	{
		//先处理起第一个
		m_TaskItemList[0].RollTask();
		Invoke("_invokeRollTask2",0.4f);
		Invoke("_invokeRollTask3",0.8f);
	}
	
	void _invokeRollTask2()
	{
		m_TaskItemList[1].RollTask();
	}
	void _invokeRollTask3()
	{
		m_TaskItemList[2].RollTask();
	}
}
