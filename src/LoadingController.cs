/*
 * Persistent singleton that runs startup login and data setup, scene switches through a loading
 * scene, and server calls made one at a time. LoadingNetWorkData stores a callback, then either
 * logs in through the LoginProxy or, when offline, goes straight to OnPlayerLogin. The offline
 * path, OnDownloadBackdata and SyncData all end with ResetNewDayData, achievement and daily quest
 * setup, and the callback. SwitchLevel loads LoadScenePro, whose screen calls LoadSecens and reads
 * asyOpera.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoadingController : GameBasePanel
{
    public string loadingLevel;
    public AsyncOperation asyOpera;

    public delegate void DownLoadFinish();
    private DownLoadFinish _doDownLoadFinish;

    private LoginProxy _loginProxy;

    public LoginProxy loginProxy
    {
        get { return _loginProxy; }
    }

    public int loadingProgress = 0;

    private bool isLoadingNetWorkInfo = true;
    public bool isSyncData = true;

    public DownLoadFinish DoDownLoadFinish
    {
        set { _doDownLoadFinish = value; }
    }

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;
    }
    static LoadingController _instance = null;

    /// <summary>
    /// Any later instance destroys its own GameObject, so Instance keeps pointing at the first one,
    /// which DontDestroyOnLoad keeps across scene loads.
    /// </summary>
    void Awake()
    {
        if (_instance != null)
        {
            DestroyObject(gameObject);
        }
        else
        {
            _instance = this;
            _loginProxy = new LoginProxy();
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// Runs daily resets once per calendar day, plus one-time first-run steps. Today is rebuilt as
    /// a year/month/day string so it has no time of day, like the stored date, and both are parsed
    /// by Convert.ToDateTime, which follows the current culture. Resets run only when today is
    /// strictly later than the stored date.
    /// </summary>
    void ResetNewDayData()
    {

        string oldDate = PlayerSession.getInstance().PlayerInfo.OldDateStr;
        DateTime oldDateTime = Convert.ToDateTime(oldDate);
        string dateStr = DateTime.Now.Year + "/" + DateTime.Now.Month + "/" +
                                  DateTime.Now.Day;
        DateTime newDateTime = Convert.ToDateTime(dateStr);
        if (DateTime.Compare(newDateTime, oldDateTime) > 0)
        {
            PlayerSession.getInstance().SaveDateInfo(dateStr);
            int interval = 0;

            // With no sign-ins recorded the interval is 1; otherwise it is the whole days between
            // the two dates, for example 2 for dates two days apart.
            if (PlayerSession.getInstance().PlayerInfo.SignInDays <= 0)
            {
                interval = 1;
            }
            else
            {
                interval = (int)((newDateTime - oldDateTime).TotalDays);
            }

            if (interval > 0)
            {
                PlayerSession.getInstance().SaveSignInCount(interval);
            }

            PlayerSession.getInstance().SaveToDayHaveSignIn(0);
            // Read after SaveSignInCount. With a loop of 7, SignInDays 8 gives 7 % 7 + 1 = 1 and
            // resets the loop, while 10 gives 3. SignInDays 0 gives -1 % 7 + 1 = 0, since C# keeps
            // the dividend's sign, and goes to SaveCanBuQianBeforeToday(0).
            int beQianDao = (PlayerSession.getInstance().PlayerInfo.SignInDays - 1) % MyParameter.signInLoopDays + 1;
            if (beQianDao == 1)
                PlayerSession.getInstance().ResetSignInData();
            else
                PlayerSession.getInstance().SaveCanBuQianBeforeToday(beQianDao);
            PlayerSession.getInstance().SaveFreeReliveInfo(0);
            PlayerSession.getInstance().ResetActivityPlayTimes();
            PlayerSession.getInstance().ResetPlayerTodayHighScore();
            PlayerSession.getInstance().RestFinishFirstFreeLuckDrawEveryDay();
            PlayerSession.getInstance().ResetFirstFive();
            PlayerSession.getInstance().RestTodayPlayGameTimes();
            PlayerSession.getInstance().ResetDailyQuest();
            PlayerSession.getInstance().SaveIsFirstPlayWuJinModelEveryday(0);
            PlayerSession.getInstance().SaveIsFirstPlayBossLevelEveryday(0);
            PlayerSession.getInstance().SaveIsGetSharePrize(0); //重置分享领奖励标记
            PlayerSession.getInstance().SaveLuckDraw_EveryDay_LuckDrawTimes_Reward(0);

        }

        // These checks sit outside the date test, so they are checked on every call. Each is
        // followed by a save of its finish flag.
        if (PlayerSession.getInstance().PlayerInfo.IsFirstInitGame == 1)
        {
            PlayerSession.getInstance().SaveItemCount(PlayerSession.getInstance().GoldCoinItemId, 4000);
            PlayerSession.getInstance().SaveFirstInitGameFinish();
        }
        if (PlayerSession.getInstance().PlayerInfo.IsFirstPlayNewVersion == 0)
        {
            PlayerSession.getInstance().RestHeroHps();
            PlayerSession.getInstance().SaveFinishFirstPlayNewVersion();
        }
    }


    public static LoadingController Instance
    {
        get { return _instance; }
    }

    /// <summary>
    ///改变场景调用的接口
    /// </summary>
    /// <param name="level"></param>
    public void SwitchLevel(string level)
    {
        // The target is only stored here; LoadScenePro loads first, and LoadSecens loads the
        // stored loadingLevel later.
        PlayerSession.getInstance().IsShowMask = false;
        loadingLevel = level;
        Application.LoadLevelAsync("LoadScenePro");
    }

    public void SwitchLevel(string level, bool isLoadingNetWork)
    {
        PlayerSession.getInstance().IsShowMask = false;
        isLoadingNetWorkInfo = isLoadingNetWork;
        SwitchLevel(level);
    }


    private IEnumerator LoadLoadingScene()
    {
        AsyncOperation loadingAsyOpera = Application.LoadLevelAsync("LoadScene");
        yield return loadingAsyOpera;
    }


    public void LoadingNetWorkData(DownLoadFinish finishFunction)
    {
        DoDownLoadFinish = finishFunction;
        StartLauncher();
    }

    private void StartLauncher()
    {
        if (NetworkUtil.CheckNetworkAvailable())
        {
            StartCoroutine("Login");
        }
        else
        {
            OnPlayerLogin();
        }
    }

    private IEnumerator Login()
    {
        yield return null;
        loginProxy.Login(NetworkUtil.HTTP_SERVER_URL);
    }

    public void OnPlayerLogin()
    {
        if (PlayerSession.getInstance().PlayerInfo.IsFirstGame == 1)
        {
            PlayerSession.getInstance().SaveFirstGameFinish();
        }
        ResetNewDayData();
        AchievementController.getInstance().IintAllAchievement();
        DailyQuestController.GetInstance().InitDailyQuestList();

        StartCoroutine(LoadingScene());
    }

    /// <summary>
    /// With isSyncData true, its default, a successful download goes to SyncData; otherwise, or on
    /// failure, the same setup runs without syncing.
    /// </summary>
    public void OnDownloadBackdata(bool success)
    {
        if (success)
        {

            if (isSyncData)
            {
                SyncData();
            }
            else
            {
                ResetNewDayData();
                AchievementController.getInstance().IintAllAchievement();
                DailyQuestController.GetInstance().InitDailyQuestList();

                StartCoroutine(LoadingScene());
            }
        }
        else
        {
            ResetNewDayData();
            AchievementController.getInstance().IintAllAchievement();
            DailyQuestController.GetInstance().InitDailyQuestList();

            StartCoroutine(LoadingScene());
        }
    }

    /// <summary>
    /// Only a first game or a GM session syncs network data into the session. A GM with isCanLogOut
    /// set also calls ResetGM. Both branches then run the shared setup.
    /// </summary>
    private void SyncData()
    {
        if (PlayerSession.getInstance().PlayerInfo.IsFirstGame == 1 || PlayerSession.getInstance().isGM)
        {
            Debug.Log("sync...........");
            PlayerSession.getInstance().SyncNetWorkData();
            PlayerSession.getInstance().SaveFirstGameFinish();
            if (PlayerSession.getInstance().isGM == true && PlayerSession.getInstance().isCanLogOut)
            {
                loginProxy.ResetGM(NetworkUtil.HTTP_SERVER_URL);
            }
            PlayerSession.getInstance().isGM = false;
            ResetNewDayData();
            AchievementController.getInstance().IintAllAchievement();
            DailyQuestController.GetInstance().InitDailyQuestList();

            StartCoroutine(LoadingScene());
        }
        else
        {
            PlayerSession.getInstance().SaveFirstGameFinish();
            ResetNewDayData();
            AchievementController.getInstance().IintAllAchievement();
            DailyQuestController.GetInstance().InitDailyQuestList();
            StartCoroutine(LoadingScene());
        }
    }


    /// <summary>
    /// Invokes the callback stored by LoadingNetWorkData; Loading passes StartLoadingSence.
    /// </summary>
    private IEnumerator LoadingScene()
    {
        yield return new WaitForEndOfFrame(); //必须等新loading界面有了之后再加载，否则会一直黑屏  
        _doDownLoadFinish();
    }

    public void LoadSecens()
    {
        StartCoroutine("LoadLevel");
    }

    /// <summary>
    /// StartCoroutine runs this at once up to its first yield, so asyOpera is set before LoadSecens
    /// returns. An empty loadingLevel logs an error and leaves asyOpera unchanged.
    /// </summary>
    private IEnumerator LoadLevel()
    {
        if (!string.IsNullOrEmpty(loadingLevel))
        {
            asyOpera = Application.LoadLevelAsync(loadingLevel);
            yield return asyOpera;
        }
        else
        {
            Debug.LogError("_loadingLevel is null or empty!");
        }
    }
    public void UpdateNickName(string userName)
    {
        if (PlayerSession.getInstance().isCanLogOut)
        {
            StartCoroutine(StartUpdateNickName(userName));
        }
    }

    /// <summary>
    /// Polls once per frame until the proxy is free, so this request does not overlap one in
    /// flight; logout and recharge uploads wait the same way.
    /// </summary>
    private IEnumerator StartUpdateNickName(string userName)
    {
        while (Instance.loginProxy.GetIsBusy())
        {
            yield return null;
        }
        Debug.Log("updateNickName........");
        Instance.loginProxy.UpdateNickName(NetworkUtil.HTTP_SERVER_URL, userName);
        yield return null;
    }
    
    public void LogOut()
    {
        if (PlayerSession.getInstance().isCanLogOut)
        {
            StartCoroutine("StartLogOut");
        }
    }

    private IEnumerator StartLogOut()
    {
        while (Instance.loginProxy.GetIsBusy())
        {
            yield return null;
        }
        Instance.loginProxy.Logout(NetworkUtil.HTTP_SERVER_URL);
        yield return null;
    }

    /// <summary>
    /// Unlike LogOut and UpdateNickName, this does not check isCanLogOut.
    /// </summary>
    public void UpLoadRecharge(int rechargeId, string RechargeTime, int isSuccess)
    {
        StartCoroutine(StartUpLoadRecharge(rechargeId, RechargeTime, isSuccess));
    }
    private IEnumerator StartUpLoadRecharge(int rechargeId, string RechargeTime, int isSuccess)
    {
        while (Instance.loginProxy.GetIsBusy())
        {
            yield return null;
        }

        Instance.loginProxy.UpLoadRechargeInfo(NetworkUtil.HTTP_SERVER_URL, rechargeId, RechargeTime, isSuccess);
        yield return null;
    }

}
