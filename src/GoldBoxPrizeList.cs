/*
 * Maps prize icon names to prize models and shows one of them with a grow-in tween. AddGameIntoDic
 * must run before the other methods can find anything. It clears the map first, because
 * Dictionary.Add throws on a key that is already present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoldBoxPrizeList : MonoBehaviour {

    public GameObject xingXing;
    public GameObject baoShi;
    public GameObject xiChenQi;
    public GameObject huDun;
    public GameObject feiXingQi;
    public GameObject shuangBeiXingXing;
    public GameObject weiJing;
    public GameObject linDang;
    public GameObject yiFu;
    public GameObject shouHua;

    private Dictionary<string, GameObject> prizeDic = new Dictionary<string,GameObject>();

    public void AddGameIntoDic() {
        prizeDic.Clear();
        prizeDic.Add("N115_Star", xingXing);
        prizeDic.Add("N115_Gem", baoShi);
        prizeDic.Add("N115_VacuumCleaner", xiChenQi);
        prizeDic.Add("N115_Shield", huDun);
        prizeDic.Add("N115_Aircraft", feiXingQi);
        prizeDic.Add("N115_DoubleStars", shuangBeiXingXing);
        prizeDic.Add("N115_Scarf", weiJing);
        prizeDic.Add("N115_SmallBell", linDang);
        prizeDic.Add("N115_Bellyband", yiFu);
        prizeDic.Add("N115_Armlet", shouHua);
    }

    /// <summary>
    /// Every model is visited: the matching one is shown and the rest are hidden, so an unknown key
    /// hides them all.
    /// </summary>
    public void ShowOnePrizeByKey(string key) {
        foreach (KeyValuePair<string, GameObject> keyTmp in prizeDic) {
            if (keyTmp.Key.Equals(key)) {
                keyTmp.Value.SetActive(true);
                // The current scale is read before ScalePrize zeroes it, so the prize grows from
                // nothing back to its own size over 1.05 s.
                ScalePrize(keyTmp.Value, 1.05f, keyTmp.Value.transform.localScale);
            } else {
                keyTmp.Value.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Scales the prize.主要用于新手奖励那里
    /// </summary>
    /// <param name="go">Go.</param>
    /// <param name="time">Time.渐变时间</param>
    /// <param name="maxScale">Max scale.结束时候的缩放</param>
    public void ScalePrize(GameObject go, float time, Vector3 maxScale) {
        // Starting from zero makes the tween grow the object to maxScale over time seconds.
        go.transform.localScale = Vector3.zero;
        TweenScale.Begin(go, time, maxScale);
    }

    public void CloseAllPrize() {
        foreach(GameObject value in prizeDic.Values) {
            value.SetActive(false);
        }
    }


}
