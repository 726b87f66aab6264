/*
 * Shows one activity entry and starts it on click. The setters fill its background, name and
 * remaining play count. Clicking start launches the PlayGame level for activityId, but only when
 * the selected hero's current clothes are unlocked. Otherwise it closes all popups and, depending
 * on one entry of the player's custom list, either shows the unlock-role popup or starts unlocking
 * the clothes.
 */
using UnityEngine;
using System.Collections.Generic;
public class Activity : MonoBehaviour {
	public Transform startActivity;
	//背景图
	public UISprite bgSprite;
	//活动名称
	public UILabel activityNameLabel;
	//奖励图标
	public UISprite[] awardIconSprite;
	//奖励数量
	public UILabel[] awradNumLabel;

    public UILabel leftPlayTimesLabel;
	//Id
	public int activityId = 1212;
	public void setId(int id){
		activityId = id;
	}

    public void setLeftPlayTimesLabel(int times)
    {
        leftPlayTimesLabel.text = times.ToString();
    }

    public void setBgSprite(string bgName){
		bgSprite.spriteName = bgName;
	}
	public void setActivityName(string activityNameStr){
		activityNameLabel.text = activityNameStr;
	}
	public void setAwardSprite(string prizeStr){
		
	}
	public void setAwardLabel(int awardNum){
	}
	
	void Start () {
		UIEventListener.Get (startActivity.gameObject).onClick += StartActivityHandler;
	}
	
	void StartActivityHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14025);
		int pHeroId = PlayerSession.getInstance().selectHeroId;
		HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(pHeroId);
		ClothesModel clothesModel = PlayerSession.getInstance().GetClothesModelById(heroModel.NowSelectClothesId);
		if(clothesModel.IsUnLock == 1){
			// The activity id goes into the session before the level switch is requested. The play
			// count and hero index are updated afterwards in the same click.
			PlayerSession.getInstance().NowActivityId = activityId;
			LoadingController.Instance.SwitchLevel("PlayGame",false);
			
			PlayerSession.getInstance().PlayGameTimes++;
			// The hero index is the hero's 1-based config order minus one, so order 3 gives index
			// 2.
			PlayerSession.getInstance().CurrentHeroIndex = ConfigContext.GetInstance().GetHeroByID (PlayerSession.getInstance().selectHeroId).getOrder() - 1;
		}else{
			PopViewCloseControl.GetInstance().CloseAllPop();
			
			List<CustomModel> modelList = PlayerSession.getInstance().GetCustomList();
			bool flag=false;
			// flag records whether the entry was found. When it is missing, the code falls back to
			// the unlock-role popup, the same result as condition 1.
			for(int i=0;i<modelList.Count;i++) {
				if(modelList[i].getId() == 49023) {
					flag = true;
					if(modelList[i].getCondiction1() == 1) {
						PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.UnClockRole);
					}else {
						PlayerSession.getInstance().IsShowMask = false;
						ChangeClothesPanel.GetInstance().DoUnlockClothes();
					}
				}
			}
			if(!flag) {
				PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.UnClockRole);
			}
		}
	}
}
