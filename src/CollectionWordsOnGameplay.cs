using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The row of greeting words on the gameplay panel. Each slot shows its word once it has been
/// eaten: the cards of the current greeting set in normal play, the idiom words in an activity.
/// </summary>
public class CollectionWordsOnGameplay : MonoBehaviour
{
    private static CollectionWordsOnGameplay instance = null;

    public List<UILabel> wordLabels = new List<UILabel>();

    /// <summary>
    /// Null until a panel with this component has woken, and again after it is destroyed.
    /// </summary>
    public static CollectionWordsOnGameplay GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    void OnEnable()
    {
        UpdateWords();
    }

    /// <summary>
    /// 吃到字后调用：平时 greetingId 是字卡 id，字飞到它的格子；活动里是字的值，只刷新格子
    /// </summary>
    public void DoOnEnable(int greetingId)
    {
        PlayerSession session = PlayerSession.getInstance();
        if (session.NowActivityId == 0 && session.ShowSocreController != null && GamePlay.main.gamePerformance != GamePerformanceEnum.Low)
        {
            session.ShowSocreController.ShowAlert(1, session.heroController.getFlyStarPoint().position, FlyItemTypeEnum.CollectionWords, greetingId);
        }
        UpdateWords();
    }

    void UpdateWords()
    {
        PlayerSession session = PlayerSession.getInstance();
        List<GreetingValueModel> words = session.NowActivityId == 0 ? session.GetGreetingValueList() : session.GreetingValueModelForActivity;
        for (int i = 0; i < wordLabels.Count; i++)
        {
            string text = string.Empty;
            if (words != null && i < words.Count)
            {
                bool isGet = session.NowActivityId == 0 ? words[i].IsGetThis == 1
                    : session.ChengYuValueList != null && !session.ChengYuValueList.Contains(words[i].GreetingValue);
                if (isGet)
                {
                    text = ConfigContext.GetInstance().GetGreetingTextModelById(words[i].GreetingValue).getText();
                }
            }
            wordLabels[i].text = text;
        }
    }
}
