/*
 * Sends the game's server requests (login, save upload on logout, two ranking downloads, recharge
 * reports, nickname changes and a GM request) as form posts through WWWLoadController, each tagged
 * with a numeric api code and the device's unique identifier. An inherited isBusy flag allows one
 * request at a time: each public request method returns early while it is set, sets it before
 * posting, and the matching Do...Complete callback clears it first. Results flow into the
 * PlayerSession singleton and, for login, into LoadingController. Save data is DES-encrypted with
 * the device identifier as key on logout and decrypted with that same key on login.
 */
using System;
using static Model;
using SimpleFramework;
using UnityEngine;
using System.Collections.Generic;
using GameTypeEnumRegistration;

public class LoginProxy : GameBaseProxy
{
    /// <summary>
    /// True only while a recharge upload is in flight; set in UpLoadRechargeInfo and cleared by its
    /// callback whatever the response.
    /// </summary>
    bool isNowRecharge;

    public delegate void DoDownLoadRankListFinish();
    /// <summary>
    /// Holds the one pending callback for whichever ranking download was started last; the
    /// completion handlers call it once and then clear it, and it stays in place when the response
    /// is null.
    /// </summary>
    public DoDownLoadRankListFinish myDoDownLoadRankListFinish;

    public LoginProxy() { }

    public bool GetIsBusy()
    {
        return isBusy;
    }

    public bool GetIsNowRecharge()
    {
        return isNowRecharge;
    }

    /// <summary>
    /// Posts api code 1. With no network it goes straight to LoadingController.OnPlayerLogin, the
    /// same call made for a new user. While another request is busy it returns with no callback at
    /// all.
    /// </summary>
    public void Login(string url)
    {
        if (!NetworkUtil.CheckNetworkAvailable())
        {
            LoadingController.Instance.OnPlayerLogin();
            return;
        }
        if (isBusy)
        {
            return;
        }
        isBusy = true;
        try
        {
            string deviceID = SystemInfo.deviceUniqueIdentifier;
            WWWForm form = new WWWForm();
			form.AddField ("api", 1);
            form.AddField("deviceId", deviceID);
            WWWLoadController.Load(url, DoLoginComplete, form);
        }
        catch (System.Exception)
        {
            //加载登陆是否是新用户
            LoadingController.Instance.OnPlayerLogin();
        }

    }

    private void DoLoginComplete(WWW www)
    {
        // Cleared before any parsing, so a null or malformed response does not block later
        // requests.
        isBusy = false;
        if (www == null)
        {
            //加载登陆是否是新用户
            LoadingController.Instance.OnPlayerLogin();
            return;
        }
        try
        {
            //这里设置是不是新用户
            int isNewUser = JSONUtil.JSONToIntByKey(www.text, "isNewUser");
            int totlaUser = JSONUtil.JSONToIntByKey(www.text, "totalUsers");
            int playerId = JSONUtil.JSONToIntByKey(www.text, "playerId");

            string deviceID = SystemInfo.deviceUniqueIdentifier;
            // Zero is treated as not provided: a 0 count or id leaves the value already saved in
            // PlayerSession unchanged.
            if (totlaUser != 0)
            {
                PlayerSession.getInstance().SaveTotalUserCount(totlaUser);
            }
            if (playerId != 0)
            {
                PlayerSession.getInstance().SavePlayerId(playerId);
            }
            // Only isNewUser == 1 skips the saved-data path; any other value, including 0, is
            // handled as a returning player.
            if (isNewUser == 1)
            {
                //加载登陆是否是新用户
                LoadingController.Instance.OnPlayerLogin();
            }
            else
            {
                //这里赋值给playerSession
                //设置GM
                string GM = JSONUtil.JSONToStringByKey(www.text, "GM");
                // "1" gives GM with logout allowed, "2" gives GM with logout blocked, and any
                // other value gives a normal player who may log out.
                if (GM == "1")
                {
                    PlayerSession.getInstance().isGM = true;
                    PlayerSession.getInstance().isCanLogOut = true;
                }
                else if (GM == "2")
                {
                    PlayerSession.getInstance().isGM = true;
                    PlayerSession.getInstance().isCanLogOut = false;
                }
                else
                {
                    PlayerSession.getInstance().isGM = false;
                    PlayerSession.getInstance().isCanLogOut = true;
                }
                string jiami = JSONUtil.JSONToStringByKey(www.text, "userData");
                string jieMi = null;
                if (jiami.Trim() != null && jiami.Length != 0)
                {
                    // The key is the device identifier, the same key Logout encrypts the upload
                    // with.
                    jieMi = EncryptUtil.DecryptDES(jiami, deviceID);
                    if (jieMi != null && jieMi.Length != 0)
                    {
                        // NetWorkData is set before LoadingController is told the download
                        // succeeded.
                        PlayerSession.getInstance().NetWorkData = jieMi;
                        LoadingController.Instance.OnDownloadBackdata(true);
                    }
                    else
                    {
                        Debug.Log("jieMi is null");
                        LoadingController.Instance.OnDownloadBackdata(false);
                    }

                }
                else
                {
                    Debug.Log("userData is null");
                    LoadingController.Instance.OnDownloadBackdata(false);
                }
            }

        }
        catch (System.Exception e)
        {
            Debug.Log("exception login..");
            Debug.LogException(e);
            // Any parsing or decryption exception reports a failed download rather than taking the
            // new-user path.
            LoadingController.Instance.OnDownloadBackdata(false);
        }
    }



    void SetGMData(string GM)
    {
        PlayerSession.getInstance().isGM = true;

    }
    /// <summary>
    /// Uploads the save (api 4): the session's upload string DES-encrypted with the device id, plus
    /// best score, nickname, collection count sent as redEnvelope, and a fixed platform string. The
    /// response is not read; DoLogoutComplete only clears isBusy.
    /// </summary>
    public void Logout(string url)
    {
        if (!NetworkUtil.CheckNetworkAvailable())
        {
            return;
        }
        if (isBusy)
        {
            return;
        }
        isBusy = true;

        string deviceID = SystemInfo.deviceUniqueIdentifier;
        //上传存档
        string updata = PlayerSession.getInstance().GetUpLoadingPlayInfo();
        int maxScore = PlayerSession.getInstance().PlayerInfo.MaxCount;
        int RemmConut = PlayerSession.getInstance().PlayerInfo.CollectionCount;
        string jiami = EncryptUtil.EncryptDES(updata, deviceID);
        string nickName = PlayerSession.getInstance().PlayerInfo.PlayerName; 

        WWWForm form = new WWWForm();
        form.AddField("api", 4);
        form.AddField("deviceId", deviceID);
        form.AddField("score", maxScore);
        form.AddField("nickName", nickName);
        form.AddField("userData", jiami);
        form.AddField("userPlatform", "Android");
        form.AddField("redEnvelope", RemmConut);

        WWWLoadController.Load(url, DoLogoutComplete, form);
    }
    private void DoLogoutComplete(WWW www)
    {
        isBusy = false;
        if (www == null)
        {
            Debug.Log("logout time out");
            return;
        }
    }


    /// <summary>
    /// Requests the ranking (api 2). The callback is stored only after the network and busy checks
    /// pass, so a call made while busy never has its callback run.
    /// </summary>
    public void DownLoadRankingList(string url, DoDownLoadRankListFinish fuction)
    {
        if (!NetworkUtil.CheckNetworkAvailable())
        {
            return;
        }
        if (isBusy)
        {
            return;
        }
        isBusy = true;
        myDoDownLoadRankListFinish = fuction;
        string deviceID = SystemInfo.deviceUniqueIdentifier;
        WWWForm form = new WWWForm();
		form.AddField ("api", 2);
        form.AddField("deviceId", deviceID);
        WWWLoadController.Load(url, DoDownLoadRankListComplete, form);
    }

    private void DoDownLoadRankListComplete(WWW www)
    {
        isBusy = false;
        if (www == null)
        {
            return;
        }
        if (www.text == null)
        {
            Debug.Log("net work ranklist error");
            return;
        }
        // The top list and own rank overwrite the same PlayerSession fields that
        // DoDownRedBagListComplete writes, so the session holds whichever list arrived last.
        List<RankListModel> list = JSONUtil.JSONToRankList(www.text);
        int MyRank = JSONUtil.JSONToIntByKey(www.text, "myRankNum");

        PlayerSession.getInstance().MyRankList = MyRank;

        PlayerSession.getInstance().SetTop20(list);
        if (myDoDownLoadRankListFinish != null)
        {
            myDoDownLoadRankListFinish();
            myDoDownLoadRankListFinish = null;
        }
    }


    /// <summary>
    /// Same flow as DownLoadRankingList but with api 8, a different list parser and the
    /// myRedEnvelopeRankNum key; it shares the callback field with the ranking download.
    /// </summary>
    public void DownLoadRedBagList(string url, DoDownLoadRankListFinish fuction)
    {
        if (!NetworkUtil.CheckNetworkAvailable())
        {
            return;
        }
        if (isBusy)
        {
            return;
        }
        isBusy = true;
        myDoDownLoadRankListFinish = fuction;
        string deviceID = SystemInfo.deviceUniqueIdentifier;
        WWWForm form = new WWWForm();
        form.AddField("api", 8);
        form.AddField("deviceId", deviceID);
        WWWLoadController.Load(url, DoDownRedBagListComplete, form);
    }

    private void DoDownRedBagListComplete(WWW www)
    {
        isBusy = false;
        if (www == null)
        {
            return;
        }
        if (www.text == null)
        {
            Debug.Log("net work ranklist error");
            return;
        }
        List<RankListModel> list = JSONUtil.JSONToRankBagList(www.text);
        int MyRank = JSONUtil.JSONToIntByKey(www.text, "myRedEnvelopeRankNum");
        PlayerSession.getInstance().MyRankList = MyRank;
        PlayerSession.getInstance().SetTop20(list);
        if (myDoDownLoadRankListFinish != null)
        {
            myDoDownLoadRankListFinish();
            myDoDownLoadRankListFinish = null;
        }
    }

    /// <summary>
    /// Reports a recharge result (api 3). GetIsNowRecharge reads true from here until the callback
    /// runs, even when that callback gets a null response.
    /// </summary>
    public void UpLoadRechargeInfo(string url, int rechargeId, string rechargeTime, int isSuccess)
    {
        if (!NetworkUtil.CheckNetworkAvailable())
        {
            return;
        }
        if (isBusy)
        {
            return;
        }
        isBusy = true;
        isNowRecharge = true;
        string deviceID = SystemInfo.deviceUniqueIdentifier;
        WWWForm form = new WWWForm();
        form.AddField("api", 3);
        form.AddField("deviceId", deviceID);
        form.AddField("rechargeId", rechargeId);
        form.AddField("rechargeTime", rechargeTime);
        form.AddField("isRechargeSuccess", isSuccess);
        WWWLoadController.Load(url, DoUploadRechargeInfo, form);
    }



    private void DoUploadRechargeInfo(WWW www)
    {
        isBusy = false;
        isNowRecharge = false;
        if (www == null)
        {
            return;
        }
    }



    /// <summary>
    /// 修改昵称
    /// </summary>
    /// <param name="url"></param>
    /// <param name="nickName"></param>
    public void UpdateNickName(string url, string nickName)
    {
        if (!NetworkUtil.CheckNetworkAvailable())
        {
            return;
        }
        if (isBusy)
        {
            return;
        }
        isBusy = true;
        string deviceID = SystemInfo.deviceUniqueIdentifier;
        WWWForm form = new WWWForm();
		form.AddField ("api", 5);
        form.AddField("deviceId", deviceID);
        form.AddField("nickName", nickName);
        WWWLoadController.Load(url, DoUpdateNickNameComplete, form);
    }

    private void DoUpdateNickNameComplete(WWW www)
    {
        isBusy = false;
        if (www == null)
        {
            return;
        }
        // Only isSuccess == 1 counts as success: the session saves the nickname, alert 12029 is
        // shown and the nickname view refreshes; otherwise alert 12030 is shown.
        int isSuccess = JSONUtil.JSONToIntByKey(www.text, "isSuccess");
        if (isSuccess == 1)
        {
            PlayerSession.getInstance().SaveNickName();
            AlertTextModel alertMode = ConfigContext.GetInstance().GetAlertTextById(12029);
            Alert.ShowSingle(alertMode.getText(), alertMode.getTime());
            PopViewCloseControl.GetInstance().UpdateNiCheng();
        }
        else
        {
            AlertTextModel alertMode = ConfigContext.GetInstance().GetAlertTextById(12030);
            Alert.ShowSingle(alertMode.getText(), alertMode.getTime());
        }
        Debug.Log("DoUpdateNickNameComplete over ..");
    }



    /// <summary>
    /// Asks the server for GM status (api 6, isGetGM 1). The callback only logs on success and does
    /// not change PlayerSession.isGM, which is set from the GM key at login.
    /// </summary>
    public void ResetGM(string url)
    {
        if (!NetworkUtil.CheckNetworkAvailable())
        {
            return;
        }
        if (isBusy)
        {
            return;
        }
        isBusy = true;
        string deviceID = SystemInfo.deviceUniqueIdentifier;
        Debug.Log("ResetGM....");
        WWWForm form = new WWWForm();
        form.AddField("api", 6);
        form.AddField("deviceId", deviceID);
        form.AddField("isGetGM", 1);

        WWWLoadController.Load(url, DoResetGMeComplete, form);
    }
    private void DoResetGMeComplete(WWW www)
    {
        isBusy = false;
        if (www == null)
        {
            return;
        }
        int data = JSONUtil.JSONToIntByKey(www.text, "isSuccess");
        if (data == 1)
        {
            Debug.Log("reset GM ok ..");

        }
    }

}
