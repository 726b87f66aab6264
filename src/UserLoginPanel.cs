/*
 * Lets the player change the nickname. Start loads a comma-separated banned word list from
 * Resources and hooks the buttons. SaveUserName checks network, length and banned words, then
 * either uses the one free change or buys the change. It then saves the name, counts the change
 * and clears the main menu red dot.
 */
using UnityEngine;

public class UserLoginPanel : GameBasePanel {
	public UILabel userNameLabel;
	public Transform sureButton;
	public Transform closeButton;
	public Transform randomNameButton;
	public GameObject firstFreeGameObject;
	public GameObject costGameObject;
	public UILabel playerNameLabel;
	public UILabel priceLabel;
	
	private string[] mywords;
	private int price = MyParameter.resetNickNamePrice;
	private int priceItemId = MyParameter.resetNickNameItemId;
	
	void Start () {
		LoadCheckNameString();
		
		UIEventListener.Get(sureButton.gameObject).onClick += SureButtonHandler;
		UIEventListener.Get(closeButton.gameObject).onClick += CloseButtonHandler;	
		UIEventListener.Get(randomNameButton.gameObject).onClick += RandomNameButtonHandler;	
	}
	
	void OnEnable() {	
		priceLabel.text = price.ToString();
		UpdateUI();
	}
	
	private void UpdateUI() {		
		// A value of 1 means the free first change is still available.
		if (PlayerSession.getInstance().PlayerInfo.IsFirstResetNickName == 1) {			
			firstFreeGameObject.SetActive(true);
			costGameObject.SetActive(false);			
		} else {			
			firstFreeGameObject.SetActive(false);
			costGameObject.SetActive(true);	
		}	
	}
	
	private void LoadCheckNameString() {
		TextAsset ta = Resources.Load("BanWords/banWords") as TextAsset;
		string texts = ta.text;
        mywords = texts.Split(new char[]{','});
	}
	
	private void RandomNameButtonHandler (GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		//获取随机名字
		PlayerNameModel pnm1 = ConfigContext.GetInstance().GetRandomPlayerName();
		PlayerNameModel pnm2 = ConfigContext.GetInstance().GetRandomPlayerName();		
		// The surname comes from the second draw and the given name from the first, joined without
		// a space.
		userNameLabel.text = pnm2.getSurName() + pnm1.getName();
	}
	
	private void CloseButtonHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		gameObject.SetActive(false);
	}
	
	private void SureButtonHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		SaveUserName();	
	}
	
	private void SaveUserName() {
		if (NetworkUtil.CheckNetworkAvailable()) {			
			string nickName = userNameLabel.text;
			
			// The checks run in this order, and each failure shows its own alert and stops: blank
			// 12031, too long 12032, banned word 12033.
			if (string.IsNullOrEmpty(nickName.Trim()) || nickName.Length <= 0) {				
				AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12031);		
				Alert.ShowSingle(atm.getText(), atm.getTime());
				return;
			} else if (ChangeByte(nickName, 10)) {		
				AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12032);		
				Alert.ShowSingle(atm.getText(), atm.getTime());
				return;				
			} else if (CheckKeyword(nickName)) {		
				AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12033);		
				Alert.ShowSingle(atm.getText(), atm.getTime());
				return;				
			} else if (PlayerSession.getInstance().PlayerInfo.IsFirstResetNickName == 1) {
				
				//第一次免费
				PlayerSession.getInstance().SaveFinishFirstResetNickName();
				LoadingController.Instance.UpdateNickName(nickName);
				PlayerSession.getInstance().nickName = nickName;	
				
				UpdateUI();
				LoadingController.Instance.LogOut();
				userNameLabel.text = string.Empty;
			} else if (BuyAndRechargeUtil.Buy(priceItemId, price, new BuyAndRechargeUtil.DoSMSSuccessOnceAgainPopFuc(SaveUserName))) {
				LoadingController.Instance.UpdateNickName(nickName);
				PlayerSession.getInstance().nickName = nickName;	
				LoadingController.Instance.LogOut();				
				userNameLabel.text = string.Empty;
				
				DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Consume,
					VirtualMoneyReason.AlertName,
					(VirtualMoneyEnum)priceItemId,
					price,
					PlayerSession.getInstance().GetItemModelById(priceItemId).getCount());
				
			} else {				
				return;	
			}			
			
			// Reached only after the free or the paid path. Both then save the name, notify the UI
			// and add one to the change count.
			PlayerSession.getInstance().SaveNickName();
			NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowPlayerLever, null);
			
			//这里新增一次名字修改次数
			PlayerSession.getInstance().SaveResetNickNameTimes(1);
			DataEyeEvent.GetInstance().PlayerAlertNameTimes(PlayerSession.getInstance().PlayerInfo.ResetNickNameTimes);
			if (PlayerSession.getInstance().PlayerInfo.ResetNickNameTimes >=1 && MainMenuPanel.main != null) {
				MainMenuPanel.main.AlertNameRedPointOnMainMenu(false);	
			}
		} else {
			AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12030);		
			Alert.ShowSingle(atm.getText(), atm.getTime());	
			return;		
		}
	} 
	
	/// <summary> 
    /// 判断文本长度是否超过上限 
    /// </summary> 
    private bool ChangeByte(string str, int i) { 
		int len = GetTextLength(str);
		if (len <= i) {			
			return false;	
		} else {			
			return true;
		}
    }
	
	/// <summary>
	/// Counts each UTF-16 char as 2 when Encoding.Default needs more than one byte for it, and as 1
	/// otherwise. Where CJK characters are multi-byte, "ab" plus two of them gives 6, and the limit
	/// of 10 allows 10 ASCII or 5 such characters.
	/// </summary>
	public int GetTextLength(string Text)
    {
        int a = 0;
        for (int i = 0; i < Text.Length; i++)
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes (Text.Substring(i, 1));
            if (bytes.Length > 1)
            {
                a += 2;
            }
            else
            {
                a += 1;
            }
        }
        return a;
    }

	
	/// <summary>
	/// Plain substring match against every entry. Empty entries, such as one left by a trailing
	/// comma, are skipped because Contains with an empty string is always true and would reject
	/// every name.
	/// </summary>
	public bool CheckKeyword(string strText)
	{
		for (int i = 0; i < mywords.Length; i++)
		{
			if (string.IsNullOrEmpty(mywords[i]))
				continue;
			
			if (strText.Contains(mywords[i]))
			{
				return true;	
			}
		}
		return false;
	}
	
}
