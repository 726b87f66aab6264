/*
 * Shows one achievement row and lets the player claim its prize. ChangeUIInfo fills the row's
 * icon, name, target, description, prize and progress from two sources: the config AchieveModel
 * and the player's saved model for the same id. The get button's handler pays the prize and marks
 * it claimed. It then calls ChangeUIInfo with the chain's next id, so the row moves on in place. A
 * next id of 0 hides the row and asks the UI to reset the achievement grid.
 */
using UnityEngine;
using System;

public class Achieve : MonoBehaviour {
	public Transform getButton;
	//显示图标
	public UISprite iconSprite;
	//显示成就描述
	public UILabel desLabel;
	//历史进度
	public UILabel progressLabel;
	//历史进度
	public UISprite progressSprite;
	//总进度
	public UILabel totalLabel;
	//成就名称
	public UILabel achieveNameLabel;
	//奖励图标
	public UISprite prizeIconSprite;
	//奖励数量
	public UILabel prizeNumLabel;
	
	public UISprite blackBorad;

	//记录成就模型的Id
	private int id;

	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}
	
	void Start () {
		// The click handler is attached in Start, so getButton must be assigned before the row
		// starts.
		UIEventListener.Get (getButton.gameObject).onClick += GetAchievePrizeHandler;
	}
	
	/// <summary>
	/// 领取成就奖励的方法
	/// </summary>
	/// <param name="go"></param>
	void GetAchievePrizeHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14024);
		//拿到相应的成就Id，发放奖励
		AchieveModel achieveModel = ConfigContext.GetInstance ().GetAchieveById (id);
		// The prize string is read as "itemId,count": "1001,5" adds 5 of item 1001. Fewer than two
		// parts, or a part that is not a number, throws here before anything is saved.
		string[] prize = achieveModel.getPrize ().Split (',');
		int itemId = int.Parse (prize [0]);
		int prizeNum = int.Parse (prize [1]);
		BuyAndRechargeUtil.SaveItem (itemId, prizeNum);
		// The claim is recorded before ChangeUIInfo runs, because that call replaces id with the
		// next achievement's id.
		PlayerSession.getInstance ().SaveAchieveModelIsGet (id);

		//进行面板的信息更新
		ChangeUIInfo (achieveModel.getNextId ());

		AlertTextModel alertTextModel = ConfigContext.GetInstance().GetAlertTextById(12016);
		Alert.ShowSingle(alertTextModel.getText(), alertTextModel.getTime());
	}
	
	
	/// <summary>
	/// 根据成就Model进行UI更新
	/// </summary>
	/// <param name="nextId">Achieve id.</param>
	public void ChangeUIInfo(int nextId){
		// Id is set even when nextId is 0, so a hidden row keeps 0 as its id.
		Id = nextId;
		if(nextId == 0){
            gameObject.SetActive(false);
            NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnReSetAchieveGrid, null);
            return;
		}
		// userModel is the player's saved state, read for IsFinish, while achieveModel is the
		// config for the same id: texts, icons, target and prize.
		AchieveModel userModel = PlayerSession.getInstance().GetAchieveModelById(nextId);
		AchieveModel achieveModel = ConfigContext.GetInstance().GetAchieveById (nextId);
		//设置成就图标
		SetIcon(achieveModel.getAchieveIcon ());
		//设置成就名称
		SetAchieceName(achieveModel.getShowName());
		//设置总进度
		SetTotal(achieveModel.getParameter().ToString());
		//设置成就描述
		SetDescription(achieveModel.getShowDesc ());
		
		//设置奖励图标
		//设置奖励数量
		string[] prize = achieveModel.getPrize ().Split (',');
		int itemId = int.Parse (prize [0]);
		// The count stays a string here because it is only displayed; the claim handler parses it.
		string prizeNum = prize[1];
		ItemModel itemModel = ConfigContext.GetInstance().GetItemById(itemId);
		SetPrizeIcon(itemModel.getIcon());
		SetPrizeNum(prizeNum);

		//获取历史进度
		int oldProgress = PlayerSession.getInstance().GetAchieveOldProgress(achieveModel.getAchieveType());
		//设置进度
		//进行进度条UI的更新
		if(userModel.IsFinish == 1) {
			SetProgress(achieveModel.getParameter().ToString());
			SetBlackBoard(false);
			// In the finished case the bar is only ever hidden, never resized, so otherwise it
			// keeps its earlier width and visibility.
			if(oldProgress == 0) {
				progressSprite.gameObject.SetActive(false);
			}
		}else {
			SetProgress(oldProgress.ToString());
			if(oldProgress == 0) {
				progressSprite.gameObject.SetActive(false);
			}else {
				// Width is a percentage in integer math: progress 30 of target 120 gives
				// 100*30/120 = 25. The target from getParameter must be nonzero.
				progressSprite.width = 100 * oldProgress / achieveModel.getParameter();
				progressSprite.gameObject.SetActive(true);
			}
			SetBlackBoard(true);
		}
	}
	
	public void SetBlackBoard(bool flag){
		blackBorad.gameObject.SetActive(flag);
	}
	
	//设置奖励图标ICON
	public void SetPrizeIcon (string prizeIcon)
	{
		this.prizeIconSprite.spriteName = prizeIcon;
	}
	
	//设置奖励数量
	public void SetPrizeNum (String prizeNum)
	{
		this.prizeNumLabel.text = prizeNum;
	}
	
	//设置成就图标
	public void SetIcon(string icon){
		this.iconSprite.spriteName = icon;
	}
	//设置成就名称
	public void SetAchieceName(string achieveName){
		this.achieveNameLabel.text = achieveName;
	}
	//设置总进度
	public void SetTotal(string total){
		this.totalLabel.text = total;
	}
	//设置历史进度
	public void SetProgress(string progress){
		this.progressLabel.text = progress;
	}
	//设置成就描述
	public void SetDescription(string description){
		this.desLabel.text = description;
	}
}
