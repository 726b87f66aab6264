/*
 * Draws one title entry in the player info screen, bound to an achievement id. setId must run
 * before ChangeThisUI draws the icon and marks the entry when it is the player's current title.
 * Clicking an owned title (HaveGet) makes it the current one and refreshes the player info UI.
 * Clicking one not yet owned (NotGet) opens the challenge popup instead.
 */
using UnityEngine;
using DataAccess;


public class PlayInfo_TileNameUI : MonoBehaviour {

    //ID
    private int id;

    //按钮选择框
    public UISprite selectSpriteButton;
    //当前称号框
    public UISprite titleSelectSprite;

    public TileNameType tileNameType;
   
    public void ChangeThisUI()
    {
        AchieveModel achieveModel = ConfigContext.GetInstance().GetAchieveById(id);
        selectSpriteButton.spriteName = achieveModel.getAchieveIcon();

        if (titleSelectSprite != null)
        {
            if (id == PlayerSession.getInstance().PlayerInfo.NowTitleId)
            {
                titleSelectSprite.gameObject.SetActive(true);
            }
            else
            {
                titleSelectSprite.gameObject.SetActive(false);
            }
        }
    }

    public void CloseSelectUI()
    {
        // Assumes titleSelectSprite is assigned, unlike ChangeThisUI, which checks it for null.
        titleSelectSprite.gameObject.SetActive(false);
    }

    void Start()
    {
        UIEventListener.Get(selectSpriteButton.gameObject).onClick += SelectHandler;
    }

    public void setId(int outId)
    {
        this.id = outId;
    }

    void SelectHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        switch (tileNameType)
        {
            case TileNameType.HaveGet:
                // Clicking the current title does nothing, so the save and refresh calls below run
                // only on a real change.
                if (id == PlayerSession.getInstance().PlayerInfo.NowTitleId)
                {
                    return;
                }
                AchieveModel achieveModel = ConfigContext.GetInstance().GetAchieveById(id);                
                    PlayerSession.getInstance().ChangePlayerTitle(achieveModel.getShowName());
                    PlayerSession.getInstance().SaveAchieveModelIsSelect(id);
                    N115_PlayerInfo.GetInstance().DoUpdateChildUI();
                    N115_PlayerInfo.GetInstance().UpdateTitleLabel();
                    titleSelectSprite.gameObject.SetActive(true);
                    NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowPlayerLever, null);
                break;

            //没得到藏
            case TileNameType.NotGet:
                PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Challenge);
                PopViewCloseControl.GetInstance().challengeButtonSelect.ChangeButton(2);
                break;

        }

    }
}
