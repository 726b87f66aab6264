/*
 * Renders one collection row and handles claiming its prize. ChangeThisUI reads the player's
 * progress model and the config model for the same id and fills the icon, text and total. It then
 * picks one of three states: finished and claimed, finished with a claim button, or unfinished,
 * where only the first unfinished collection shows a progress bar and the others read as not
 * started. GetPrizeHandler grants items from the prizeDic cached by ChangeThisUI, so a row must be
 * filled before its button is clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectionUI : MonoBehaviour {

	private int id;			//当前物体的id

	public UISprite icon;			//图标

	public UILabel desc;			//描述
	public UILabel finishOrNot;		//完成情况
	public UILabel finishCount;		//总数目

	public GameObject progressGameObject;		//进度

	public UISprite progress_Sprite;			//进度条
	public UILabel progress_NowCount;		//已点亮的图标
	public UILabel progress_TotalCount;		//总图标数目
	public UIProgressBar progressBar;			//进度条

	public UISprite[] prize_Icon;				//奖励物体图标
	public UILabel[] prize_Count;				//奖励物体数目
	public Transform prize_Button;				//领取按钮
	public GameObject prize_GameObjcet;
	public GameObject prize_HaveGetObjcet;

	public int progress_Dance=193;				//跳舞的图鉴id
	
	void Start(){
		UIEventListener.Get(prize_Button.gameObject).onClick+=GetPrizeHandler;
	}
	
	//设置Id
	public void setId(int outId){
		id=outId;
	}

	//获取Id
	public int getId(){
		return id;
	}

	//改变所有UI
	private Dictionary<int,int> prizeDic;

	public void ChangeThisUI(){
		CollectionModel playerModel=PlayerSession.getInstance().GetCollectionModelById(id);
		CollectionModel configModel=ConfigContext.GetInstance().GetCollectionModelById(id);

		// Cached for GetPrizeHandler, which grants exactly these entries.
		prizeDic=configModel.getPrizeDic();

		//icon
		if(icon!=null){
			icon.spriteName=configModel.getIcon();
		}

		//desc
		if(desc!=null){
			desc.text=configModel.getDesc();
		}

		//finishCount
		if(finishCount!=null){
			finishCount.text = configModel.getTotal().ToString() + "个";
		}

		if(playerModel.IsFinish==1){	//已完成
			
			progressGameObject.SetActive(false);

			//已领取
			if(playerModel.IsGetPrize==1){
				finishOrNot.gameObject.SetActive(true);
				finishOrNot.text="已完成";
				if(prize_GameObjcet!=null){
					prize_GameObjcet.SetActive(false);
				}
				prize_HaveGetObjcet.SetActive(true);
				prize_Button.gameObject.SetActive(false);
			}else{//未领取
				finishOrNot.gameObject.SetActive(false);
				
				//显示领取奖励按钮
				prize_Button.gameObject.SetActive(true);
			}
		}else{							//未完成
			
			//区分出完成图鉴的当前状态
			if(id==PlayerSession.getInstance().GetFirstNotFinishCollectionModel().Id){
				// Only the collection that PlayerSession reports as the first unfinished one shows
				// live progress; later ones show the not-started label.
				finishOrNot.gameObject.SetActive(false);
				progressGameObject.SetActive(true);
				setProgress(playerModel,configModel);
			}else{
				finishOrNot.gameObject.SetActive(true);
				progressGameObject.SetActive(false);
				finishOrNot.text="未开始";
			}

			//奖励相关
			//显示奖励并将领取按钮隐藏
			prize_Button.gameObject.SetActive(false);
		}

		//改变奖励部分UI
		setPrizeStatue();
	}

	//设置图标及数量
	private void setPrizeStatue(){		
		// Runs after the state branches; shows the prize icons only for unclaimed rows and the
		// claimed marker only for claimed rows.
		bool claimed=PlayerSession.getInstance().GetCollectionModelById(id).IsGetPrize==1;
		if(prize_GameObjcet!=null){
			prize_GameObjcet.SetActive(!claimed);
		}
		prize_HaveGetObjcet.SetActive(claimed);
		int i=0;
		// Prize slots are filled in dictionary order, so prize_Icon and prize_Count need at least
		// as many elements as prizeDic has entries.
		foreach(KeyValuePair<int,int> kv in prizeDic){
			ItemModel model=ConfigContext.GetInstance().GetItemById(kv.Key);			
			prize_Icon[i].spriteName=model.getIcon();
			prize_Count[i].text = kv.Value.ToString() + "个";
			i++;
		}
	}

	//设置进度情况
	private void setProgress(CollectionModel pModel,CollectionModel cModel){
		int count=pModel.Progress;
		progress_TotalCount.text=cModel.getTotal().ToString();
		// A progress of 0 hides the fill sprite. Otherwise, for example, 3 of a total of 10 sets
		// the bar to 3/10f = 0.3, and the float cast keeps the division from truncating to 0.
		if(count==0){
			progress_NowCount.text="0";
			progress_Sprite.gameObject.SetActive(false);
		}else if(pModel.IsFinish==1){//当前图鉴已完成
			progress_NowCount.text=cModel.getTotal().ToString();
			progress_Sprite.gameObject.SetActive(true);
			progressBar.value=1;
			
		}else{//当前图鉴未完成但已开始
			progress_NowCount.text=count.ToString();
			progress_Sprite.gameObject.SetActive(true);
			progressBar.value=count/(float)cModel.getTotal();
		}

	}

	private void GetPrizeHandler(GameObject go){
		CollectionModel model=PlayerSession.getInstance().GetCollectionModelById(id);
		// Acts only while the prize is unclaimed, so repeated clicks cannot grant it twice.
		if(model.IsGetPrize==0){
		
			foreach(KeyValuePair<int,int> kv in prizeDic){
				//领取奖励		
				BuyAndRechargeUtil.SaveItem(kv.Key,kv.Value);		//保存称本地数据
				
				//统计Item
				DataEyeEvent.GetInstance().ItemStatistics(ItemStatisticalWayEnum.Get,(ItemTypeStaticEnum)(kv.Key),string.Empty,kv.Value,1,VirtualMoneyEnum.Star,ItemStatisticalReasonEnum.RedBag);
				//统计虚拟货币
				DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce,VirtualMoneyReason.RedBag,
			                                                            (VirtualMoneyEnum)(kv.Key),kv.Value,PlayerSession.getInstance().GetItemModelById(kv.Key).getCount());
			}
			// Persists the claim after every item is saved, then switches the row to its claimed
			// look.
			PlayerSession.getInstance().SaveCollectionIsGetPrize(id);
			
			if(prize_GameObjcet!=null){
				prize_GameObjcet.SetActive(false);
			}

			//按钮消失
			prize_HaveGetObjcet.SetActive(true);
			prize_Button.gameObject.SetActive(false);
			finishOrNot.gameObject.SetActive(true);
			finishOrNot.text="已完成";
			
			//减少红点是否显示的计数
			PlayerSession.getInstance().TipRedBagTimes--;
			// Each claim lowers the pending red-bag hint count. Once the count reaches zero or
			// below, the main menu red point is refreshed and the red-bag dot hidden, with each
			// target skipped when it is absent.
			if(PlayerSession.getInstance().TipRedBagTimes<=0){
				//统计红点的显示
				if(MainMenuPanel.main!=null){
					MainMenuPanel.main.ShowRedPoint();
				}
				if(PopViewCloseControl.GetInstance()!=null){
					PopViewCloseControl.GetInstance().RedBagRedPoint(false);
				}
			}
		}

	}
}
