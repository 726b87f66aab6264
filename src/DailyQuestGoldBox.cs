/*
 * Drives the daily quest reward box. On enable it shows the finished and total quest counts and
 * styles the box button as lit only when every quest is finished and the reward is unclaimed.
 * Clicking in that state opens the GoldBoxPanel draw, records the claim and greys the button. The
 * draw's completion callback starts a coroutine that hides the box object and restores the time
 * scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using P31RestKit;

public class DailyQuestGoldBox : MonoBehaviour {
	
	public Transform goldBoxTransform;
	public UILabel nowGoldBoxProgress;
	public UILabel totalGoldBoxProgress;
	public UILabel goldBoxDesc;
	public GoldBoxPanel myGoldBoxPanel;
	public GameObject glodBoxGameObjce;
	public GameObject lightLabel;
	public GameObject greyLabel;
	
	public bool isInGamePlaySence = true;
	
	void Start() {
		UIEventListener.Get(goldBoxTransform.gameObject).onClick += GetGoldBoxPrizeHandler;
	}
	
	void OnEnable() {
		//开始时让宝箱关闭
		glodBoxGameObjce.SetActive(false);
		ShowGoldBoxUI();
	}
	
	//点击进度宝箱按钮处理函数
	private void GetGoldBoxPrizeHandler(GameObject go){
		//如果所有任务都完成了，就能领取奖励
		if(DailyQuestController.GetInstance().GetHaveFinishDailyQuestCount()>=DailyQuestController.GetInstance().GetTotalDailyQuestCount() 
		    && PlayerSession.getInstance().PlayerInfo.IsGetDailyQuestPrize==0){
						
			// Both the all-finished check and the unclaimed flag must hold. The claim is saved
			// right away, before the draw finishes.
			glodBoxGameObjce.SetActive(true);
			myGoldBoxPanel.OutSideReadyOpenGoldBox(LuckDrawFinish);
			
			//保存每日任务进度宝箱领取奖励
			PlayerSession.getInstance().SaveHaveGetDailyQuestPrize();
			
			//改变进度描述
			goldBoxDesc.text="奖励已领取";

			goldBoxTransform.GetComponent<UISprite>().spriteName="NewYellowButtonBlack_150";
			//改变按钮颜色
			if(lightLabel!=null && greyLabel!=null){
				lightLabel.SetActive(false);
				greyLabel.SetActive(true);			
			}
		}
	}
	
	//开启抽奖中的回调
	private void LuckDrawFinish(){
		// The coroutine is started by name, so renaming CloseGoldBoxGameObjcet breaks this call.
		StartCoroutine("CloseGoldBoxGameObjcet");
	}
	
	//关闭宝箱物体
	IEnumerator CloseGoldBoxGameObjcet(){
		float t=0;
		// Advances 0.01 per frame, so the wait lasts about 150 frames whatever Time.timeScale is,
		// which lets it finish even while the game is paused.
		while(t<1.5f){
			t+=0.01f;
			yield return null;
		}
		
		//关闭宝箱物体
		glodBoxGameObjce.SetActive(false);
		// In the gameplay scene the time scale goes back to 0, keeping the game paused; elsewhere
		// it is set to 1.
		if(isInGamePlaySence){
			//恢复游戏暂停
			Time.timeScale=0;
		}else{
			Time.timeScale=1;
		}
	}
	
	//显示进度宝箱UI
	private void ShowGoldBoxUI(){
		nowGoldBoxProgress.text=DailyQuestController.GetInstance().GetHaveFinishDailyQuestCount().ToString();
		//宝箱所开的色
		if(DailyQuestController.GetInstance().GetHaveFinishDailyQuestCount()>=DailyQuestController.GetInstance().GetTotalDailyQuestCount()){
			if(PlayerSession.getInstance().PlayerInfo.IsGetDailyQuestPrize==0){
				goldBoxTransform.GetComponent<UISprite>().spriteName="NewYellowButton_150";
				if(lightLabel!=null && greyLabel!=null){
					lightLabel.SetActive(true);
					greyLabel.SetActive(false);			
				}
			}else{
				goldBoxTransform.GetComponent<UISprite>().spriteName="NewYellowButtonBlack_150";
				if(lightLabel!=null && greyLabel!=null){
					lightLabel.SetActive(false);
					greyLabel.SetActive(true);			
				}
			}
		}else{
			goldBoxTransform.GetComponent<UISprite>().spriteName="NewYellowButtonBlack_150";
			//改变按钮颜色
			if(lightLabel!=null && greyLabel!=null){
				lightLabel.SetActive(false);
				greyLabel.SetActive(true);			
			}
		}
		totalGoldBoxProgress.text=DailyQuestController.GetInstance().GetTotalDailyQuestCount().ToString();
		// The description is set only once every quest is finished; otherwise it keeps its current
		// text.
		if(DailyQuestController.GetInstance().GetHaveFinishDailyQuestCount()>=DailyQuestController.GetInstance().GetTotalDailyQuestCount()){
			if(PlayerSession.getInstance().PlayerInfo.IsGetDailyQuestPrize==0){
				goldBoxDesc.text="任务已完成,请点击领取奖励";
			}else{
				goldBoxDesc.text="奖励已领取";
			}
		}
	}
}
