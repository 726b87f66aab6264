/*
 * Singleton that drives a four-step in-game tutorial through the GuideModelRemote interface. The
 * static currentGuideIndex picks both the text in guidanceWords and the GuideModelProcess step.
 * SetGuideAction shows the current text through PlayGuide and registers chickanywhere2game as its
 * tap action. That action restores play, fires the shield skill, hides the guidance and advances
 * the index. Progress is saved to EncryptedPlayerPrefs only after the last step.
 */
using UnityEngine;

public class GuideModel:GuideModelRemote
{
    private const bool guideflag = false;
    private const int activityid = 0;

    private static int currentGuideIndex = 0;
    private static GuideModel instance;
    bool nowflag;
    int nowactivityid;
    float lastscale;

    string[] guidanceWords = new string[]
    {
        "糟了！灰太狼来了！不能让他把我们的小英雄抓走！一定要打败他！",
        "这个是村长制作的火箭包！我们用它来打败灰太狼这个大坏蛋！",
        "不好！灰太狼会发射闪电！快躲开它！",
        "收集道路上的火箭，自动瞄准灰太狼发射！"
     };

    private GuideModel() { }

    private static string id = "guide01";

    bool GuideModelRemote.IsCanGuide()
    {
        return PlayerSession.getInstance().NowActivityId == activityid ;
    }

    bool GuideModelRemote.IsGuideFinish()
    {
        // With no saved value, the in-memory index is used as the default, so progress within one
        // session still counts. The guide is finished when the index equals 4, the number of
        // texts.
        currentGuideIndex = EncryptedPlayerPrefs.GetInt(id, currentGuideIndex);
        return currentGuideIndex==guidanceWords.Length;
    }

    void GuideModelRemote.SetDefaultGuide()
    {
        currentGuideIndex = 0;
    }

    void GuideModelRemote.PauseGame()
    {
        GamePlay.main.GamePause(true);
        // lastscale is set only here, and both the tap action and ResumeGame restore it. They
        // expect PauseGame to have run first; otherwise timeScale becomes 0.
        lastscale = Time.timeScale;
        Time.timeScale = 0;
        PlayerSession.getInstance().IsShowUIPanel = false;
    }

    void GuideModelRemote.SetGuideAction()
    {
        PlayGuideRemote playguide = PlayGuide.GetInstance();
        playguide.ActiveGuidanceAndShow(guidanceWords[currentGuideIndex], currentGuideIndex);
        playguide.SetGuideAction(chickanywhere2game);
    }

    void GuideModelRemote.ResumeGame()
    {
        chickanywhere2game(null);
    }

    GuideModelProcess GuideModelRemote.GetCurrentGuidanceProcess()
    {
        
        switch (currentGuideIndex)
        {
            case 0:
                //boosscoming
                return GuideModelProcess.bosscoming;
            case 1:
                //发射器点击
                return GuideModelProcess.showfasheqi;
            case 2:
                //boss准备发射闪电
                return GuideModelProcess.showlighting;
            case 3:
                //引导点击导弹
                return GuideModelProcess.showguidemissile;
            // Every index from 4 upward maps to allover.
            default:
                //英雄战胜boss
                
                return GuideModelProcess.allover;
        }
    }

    void chickanywhere2game(GameObject go)
    {
        PlayerSession.getInstance().IsShowUIPanel = true;

        GamePlay.main.HeroController.ReleaseSkill(GameAssetPool.ShieldSkillId);

        currentGuideIndex++;
        PlayGuideRemote playguide = PlayGuide.GetInstance();
        playguide.DisActiveGuidance();

        GamePlay.main.GamePause(false);
        Time.timeScale = lastscale ;

        if (currentGuideIndex == guidanceWords.Length)
        {
            EncryptedPlayerPrefs.SetInt(id, currentGuideIndex);
        }
    }

    public static GuideModel GetInstance()
    {
        if (instance == null)
        {
            instance = new GuideModel();
        }
        return instance;
    }

}
