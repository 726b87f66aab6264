/*
 * Help popup with a notice button and a background-music switch. Start subscribes both buttons and
 * shows onOffSprite only when IsPlayVoice is not 1. When IsPlayVoice is 1, the switch shows the
 * sprite, saves OFF and stops background and voice audio. Otherwise it hides the sprite, saves ON
 * and starts background music.
 */
using UnityEngine;

public class HelpPanel : GameBasePanel 
{
    public Transform noticeButton;
    public Transform voiceButton;
    public Transform onOffSprite;

    void Start()
    {
        UIEventListener.Get(noticeButton.gameObject).onClick += ShowNoticePanelHandler;
        UIEventListener.Get(voiceButton.gameObject).onClick += OnAndOffMusicHanlder;
        UIInitOnOffSprite();

    }

    private void UIInitOnOffSprite()
    {
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            onOffSprite.gameObject.SetActive(false);
        }
        else
        {
            onOffSprite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭或打开BGM
    /// </summary>
    /// <param name="go"></param>
    void OnAndOffMusicHanlder(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        BGMusicController();
    }

    private void BGMusicController()
    {
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            onOffSprite.gameObject.SetActive(true);
            // Each click decides from the current IsPlayVoice value, not from whether the sprite
            // is visible.
            PlayerSession.getInstance().SaveVoiceState(MusicStatueEnum.OFF);
            MusicManager.GetInstance().StopBGAudio();
            MusicManager.GetInstance().StopVoiceAudio();
        }
        else
        {
            onOffSprite.gameObject.SetActive(false);
            PlayerSession.getInstance().SaveVoiceState(MusicStatueEnum.ON);
            MusicManager.GetInstance().OnPlayBGMusic();
        }
    }

    void ShowNoticePanelHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        // This popup is hidden before NoticeMenuPanel is displayed, and the clicked button's local
        // position is passed to DisplayPopup.
        PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.HelpAndNoticePanel);
        Vector3 tweenPositionPanel = go.transform.localPosition;
        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.NoticeMenuPanel, tweenPositionPanel);
    }

    void ShowVoicePanelHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.HelpAndNoticePanel);
        Vector3 tweenPositionPanel = go.transform.localPosition;
        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.MusicMenuPanel, tweenPositionPanel);
    }


}
