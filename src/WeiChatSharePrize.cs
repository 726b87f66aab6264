/*
 * Pays the daily share prize and closes the prize popup.
 */
using UnityEngine;

public class WeiChatSharePrize : MonoBehaviour {

	public GameObject getPrizeButton;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (getPrizeButton).onClick += GetPrizeHandler;
	}
	
	public void GetPrizeHandler(GameObject go){
        MusicManager.GetInstance().PlayUIAudio(SFX.Button);
        // Grants 888 gold coins only while the flag is 0 and then sets it to 1, so later taps just
        // close. OnGetSharePrizeFinish runs either way.
        if (PlayerSession.getInstance ().PlayerInfo.IsGetEveryDaySharePrize == 0) {
			BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().GoldCoinItemId, 888);
            PlayerSession.getInstance().SaveIsGetSharePrize(1);
		}
        // Closing all pops is preferred, and the game-play controller is used only when no close
        // controller exists.
        if (PopViewCloseControl.GetInstance() != null)
        {
            PopViewCloseControl.GetInstance().CloseAllPop();
        }else if (PopViewGamePlayControl.getInstance() != null){
			PopViewGamePlayControl.getInstance().CloseWeiChatPrizePop();
		}
		AndroidSDKManager.GetInstance ().OnGetSharePrizeFinish ();
        
    }
}
