/*
 * Keeps the player's daily quests in memory as a scene-persistent singleton and writes them back
 * through PlayerSession. InitDailyQuestList loads the list, and the other methods read or change
 * it in place. DoDailyQuest adds progress to the first quest whose configured big and small types
 * match and flags it finished at its total, while RestOnceType clears the progress of unfinished
 * once-type quests. Each changing method saves the whole list, except
 * ChangeDailyQuestIsFinishById.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

//每日任务的控制器
public class DailyQuestController : MonoBehaviour {
	
	private static DailyQuestController instance=null;
	
	//储存玩家每日任务的集合
	private List<DailyQusetModel> dailyQuestModelList=new List<DailyQusetModel>();
	
	/// <summary>
	/// The first instance becomes the one GetInstance returns; until an Awake runs, GetInstance
	/// returns null.
	/// </summary>
	void Awake(){
		if(instance==null){
			instance=this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	
	public static DailyQuestController GetInstance(){
		return instance;
	}
	
	//初始化
	public void InitDailyQuestList(){
		
		//获取玩家每日任务集合
		dailyQuestModelList=PlayerSession.getInstance().GetDailyQuest3List();
	}
	
	//获取每日任务集合
	public List<DailyQusetModel> GetTodayDailyQuest(){
		if(dailyQuestModelList!=null){
			return dailyQuestModelList;
		}else{
			Debug.Log("dailyQuestModelList is null in DailyQuestController");
			return null;
		}
	}
	
	//获取已完成的每日任务数量
	public int GetHaveFinishDailyQuestCount(){
		int haveFinishCount=0;
		for(int i=0;i<dailyQuestModelList.Count;i++){
			if(dailyQuestModelList[i].IsFinish==1){
				haveFinishCount++;
			}
		}
		return haveFinishCount;
	}
	
	//获取每日任务总数
	public int GetTotalDailyQuestCount(){
		return dailyQuestModelList.Count;
	}
	
	//隔天会一次性任务
	public void RestOnceType(){
		for(int i=0;i<dailyQuestModelList.Count;i++){
			if(dailyQuestModelList[i].IsFinish==1){	//配置的任务完成了
				continue;
			}
			DailyQusetModel configmodel=ConfigContext.GetInstance().GetDailyQuestModelById(dailyQuestModelList[i].Id); 
			if(configmodel.getBigType()==DailyQuestType.OnceType){
				dailyQuestModelList[i].Progress=0;
			}
		}
		SaveDailyQuestList();
	}
	
	//做每日任务
	public void DoDailyQuest(DailyQuestType bigType,DailyQuestType smallType,int count){
		for(int i=0;i<dailyQuestModelList.Count;i++){
			DailyQusetModel configmodel=ConfigContext.GetInstance().GetDailyQuestModelById(dailyQuestModelList[i].Id); 
			if(configmodel.getBigType()==bigType && configmodel.getSmallType()==smallType){
				if(dailyQuestModelList[i].IsFinish==1){	//配置的任务完成了
					// Only the first matching quest is considered: if it is already finished, the
					// call returns without saving.
					return;
				}
				dailyQuestModelList[i].Progress+=count;
				// For example, progress 3 plus a count of 2 against a total of 5 reaches 5 and
				// marks the quest finished.
				if(dailyQuestModelList[i].Progress>=configmodel.getTotal()){
					// Finishing raises the daily-duty hint count. While that count is positive,
					// the main menu and the pop-view controller, where present, show their red
					// points.
					dailyQuestModelList[i].IsFinish=1;

					//启动红点是否显示的计数
					PlayerSession.getInstance().TipEverydayDutyTimes++;
					//统计红点是否显示
					if(PlayerSession.getInstance().TipEverydayDutyTimes>0)
					{
						if(MainMenuPanel.main!=null){
							MainMenuPanel.main.ShowRedPoint();
						}

						if(PopViewCloseControl.GetInstance()!=null){
							PopViewCloseControl.GetInstance().EverydutyRedPoint(true);
						}
					}
				}
				SaveDailyQuestList();
				return;
			}
		}
	}
	
	//改变每日任务集合中是否领取奖励
	public void ChangeDailyQuestIsGetById(int id){
		for(int i=0;i<dailyQuestModelList.Count;i++){
			if(dailyQuestModelList[i].Id==id){
				dailyQuestModelList[i].IsGetPrize=1;
				break;
			}
		}
		SaveDailyQuestList();
	}	
	
	//改变每日任务集合中是否完成
	public void ChangeDailyQuestIsFinishById(int id){
		// Unlike the other setters, this one does not save; the change is persisted only after
		// SaveDailyQuestList runs.
		for(int i=0;i<dailyQuestModelList.Count;i++){
			if(dailyQuestModelList[i].Id==id){
				dailyQuestModelList[i].IsFinish=1;
				break;
			}
		}
	}	
	
	//每次操作完毕后保存一次
	public void SaveDailyQuestList(){
		PlayerSession.getInstance().SaveDailyQuestToLocalData(dailyQuestModelList);
	}
}
