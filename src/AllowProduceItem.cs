/*
 * Gates item production on a timer. It keeps the last production time, saved in the session as a
 * formatted string, and a next time one hour later. An integer consume flag counts items that are
 * ready. Callers use it through the AllowProduceItemRemote interface in this order: tryV compares
 * the clock with the next time, VConsume raises the flag, tryP checks the flag, PConsume lowers
 * it, and ChangeLastTimeAndNextProduceTime restarts the hour from now. GetInstanceAndDoStart
 * creates one instance lazily and runs its Start itself.
 */
using UnityEngine;
using System;


public partial class AllowProduceItem : AllowProduceItemRemote {
    private static AllowProduceItem _instance;
    private DateTime _nowtime;
    private DateTime _lastproducetime;
    private DateTime _nextproducetime;
    private int _consumeFlag;
    /// <summary>
    /// The same format is used to write and to parse, with 24-hour HH, so a saved value reads back
    /// to the same second.
    /// </summary>
    private string _datetimeFormatString = "yyyy-MM-dd-HH-mm-ss";
    private string lastproducekey = "lastproducetime";
    private AllowProduceItem() {

    }

    #region inner class realized interface think carefull
    void AllowProduceItemRemote.ChangeLastTimeAndNextProduceTime() {
        // The new time is saved to the session at once, and the next time is derived from it, so
        // the two always stay one hour apart.
        _lastproducetime = DateTime.Now;
        PlayerSession.getInstance().SetSessionStringValue(lastproducekey, _lastproducetime.ToString(_datetimeFormatString));
        getNextProduceTime(_lastproducetime, out _nextproducetime);
    }

    bool AllowProduceItemRemote.tryPConsumeFlagAction() {
        return _consumeFlag > 0;
    }

    void AllowProduceItemRemote.PConsumeFlagAction() {
        // Decrements the flag and clamps it at zero: 1 becomes 0, and 0 stays 0.
        if((_consumeFlag -= 1) >= 0) {

        }
        else {
            _consumeFlag = 0;
        }
    }

    bool AllowProduceItemRemote.tryVConsumeFlagAction() {
        getNowTimeInRealWorld(out _nowtime);
        // The check is strictly later-than, so at exactly the next time it still returns false.
        if(_nowtime.CompareTo(_nextproducetime) > 0){
            return true;
        }
        return false;
    }

    void AllowProduceItemRemote.VConsumeFlagAction() {
        vConsumeFlagAction();
    }

    DateTime AllowProduceItemRemote.GetNextProduceTime() {
        return _nextproducetime;
    }
    #endregion

    void Start() {
        // Order matters: the next time is computed from the loaded last time, so the load must run
        // first.
        getLastTimeInSessionData(out _lastproducetime);
        getNextProduceTime(_lastproducetime, out _nextproducetime);
        getConsumeFlagInSessionData(out _consumeFlag);
        getNowTimeInRealWorld(out _nowtime);
    }
    /// <summary>
    /// 获取上次生产时间；没存过或读不出时从现在算起，并存下这个时间
    /// </summary>
    /// <param name="lastproducetime"></param>
    void getLastTimeInSessionData(out DateTime lastproducetime) {
        string value;
        PlayerSession.getInstance().GetSessionStringValue(lastproducekey, string.Empty, out value);
        // An empty or malformed stored value fails TryParseExact. The first run therefore starts
        // the hour from now and saves that time.
        if(!DateTime.TryParseExact(value, _datetimeFormatString, null, System.Globalization.DateTimeStyles.None, out lastproducetime)) {
            lastproducetime = DateTime.Now;
            PlayerSession.getInstance().SetSessionStringValue(lastproducekey, lastproducetime.ToString(_datetimeFormatString));
        }
    }
    /// <summary>
    /// 获取真实世界的现在时间
    /// </summary>
    /// <param name="nowtime"></param>
    void getNowTimeInRealWorld(out DateTime nowtime) {
        nowtime = DateTime.Now;
    }
    /// <summary>
    /// 获取下一个生产时间
    /// </summary>
    /// <param name="lastproducetime"></param>
    /// <param name="nextproducetime"></param>
    void getNextProduceTime(DateTime lastproducetime, out DateTime nextproducetime) {
        // The interval is fixed at one hour: a last time of 10:00:00 gives a next time of
        // 11:00:00.
        double interval = 1.0;
        nextproducetime = lastproducetime.AddHours(interval);
    }
    /// <summary>
    /// 获取消费标识，可进行消费的标识
    /// </summary>
    /// <param name="consumeflag"></param>
    void getConsumeFlagInSessionData(out int consumeflag) {
        string key = "consumeflag";
        int defaultvalue = 0;
        // A missing key yields 0, meaning no item is ready.
        PlayerSession.getInstance().GetSessionIntValue(key, defaultvalue, out consumeflag);
    }

    void Update() {
    }

    void tryProduceItem() {
        getNowTimeInRealWorld(out _nowtime);
        if(_nowtime.CompareTo(_nextproducetime) > 0) {
            vConsumeFlagAction();
        }
    }
    /// <summary>
    /// 校验消费标识变化
    /// </summary>
    void vConsumeFlagAction() {
        _consumeFlag += 1;
    }


    #region static method
    public static AllowProduceItem GetInstanceAndDoStart() {
        // Start runs only on the first call, which also creates the instance; later calls return
        // the same object.
        if(_instance == null) {
            _instance = new AllowProduceItem();
            _instance.Start();
        }
        return _instance;
    }
    #endregion
}
