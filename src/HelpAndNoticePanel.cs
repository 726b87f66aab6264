/*
 * Popup whose close button plays UI sound 14024, hides HelpAndNoticePanel through PanelController
 * and then calls HideBlackBackGround.
 */
using UnityEngine;

public class HelpAndNoticePanel : GameBasePanel
{
    public Transform closeMenu;

    void Start()
    {
        UIEventListener.Get(closeMenu.gameObject).onClick += ClosePopupHandler;
    }

    /// <summary>
    /// 关闭帮助与声音设置
    /// </summary>
    /// <param name="go"></param>
    void ClosePopupHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.HelpAndNoticePanel);
        PanelController.getInstance().HideBlackBackGround();
       
    }


}
