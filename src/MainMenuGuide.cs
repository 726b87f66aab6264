/*
 * Shows one main-menu guide prompt at a time, chosen from the saved guide flags in the session's
 * PlayerInfo. Activity hides the start-game prompt and shows the activity prompt, and the Reset
 * methods hide their prompts. Other scripts reach the component through the static instance set in
 * Awake.
 */
using UnityEngine;

/// <summary>
/// 主界面的新手引导：依次提示开始游戏、活动（换装升级）、抽奖，完成的步骤按 PlayerInfo 的引导标记跳过
/// </summary>
public class MainMenuGuide : MonoBehaviour
{
    public GameObject startGameGuide;
    public GameObject activityGuide;
    public GameObject luckDrawGuide;

    private static MainMenuGuide instance = null;

    void Awake()
    {
        instance = this;
    }

    public static MainMenuGuide GetInstance()
    {
        return instance;
    }

    //显示第一个还没完成的引导步骤
    public void ShowMenuGuide()
    {
        PlayerInfo info = PlayerSession.getInstance().PlayerInfo;
        // The flags are checked in this order, so only the first unfinished step shows; 0 means
        // not finished, and when all three are set nothing is shown.
        if (info.IsFinishStartGameGuide == 0)
        {
            startGameGuide.SetActive(true);
        }
        else if (info.IsFinishActivityGuide == 0)
        {
            Activity();
        }
        else if (info.IsFinishLuckDrawGuide == 0)
        {
            luckDrawGuide.SetActive(true);
        }
    }

    public void Activity()
    {
        startGameGuide.SetActive(false);
        activityGuide.SetActive(true);
    }

    public void ResetActivity()
    {
        activityGuide.SetActive(false);
    }

    public void ResetLuckDraw()
    {
        luckDrawGuide.SetActive(false);
    }
}
