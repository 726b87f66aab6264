/*
 * One-time login reward. The first click adds 888 of the gold coin item and records the claim, and
 * every click closes all pops and removes the reward button from the main menu when it exists.
 */
using UnityEngine;

public class Login360Prize : MonoBehaviour
{
    public GameObject getPrizeButton;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(getPrizeButton).onClick += GetPrizeHandler;
    }
    public void GetPrizeHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MusicCommonAudioEnumType.ButtonClick);
        if (PlayerSession.getInstance().PlayerInfo.IsGet360LoginPrize == 0)
        {
            BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().GoldCoinItemId, 888);
            PlayerSession.getInstance().SaveHaveGet360LoginPrize();
        }
        PopViewCloseControl.GetInstance().CloseAllPop();

        if (MainMenuPanel.main != null)
        {
            MainMenuPanel.main.Close360LoginPrizeButton();
        }
    }
}
