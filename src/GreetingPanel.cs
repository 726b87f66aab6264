/*
 * Runs the greeting collection panel. Each enable refreshes the header (greetings left, prize
 * icons, claim button state) when a claim button is assigned, destroys the old rows, and unless an
 * activity id is set, builds one GreetingUI row per saved greeting value in a coroutine. Claiming
 * is possible once the collection is finished and not yet claimed: the prize icon flies to
 * flyEndPoint, each prize is saved, the claim is recorded, greeting data is reset and the panel
 * rebuilds itself. ChangeThisUI fills prizeDic, which the claim then grants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GreetingPanel : MonoBehaviour
{
    #region  --------  Unity Start  --------

    public Transform panelParent;
    public GameObject prefab;

    public UILabel leaveNumLabel;

    public UISprite[] prize_Icon;
    public UILabel[] prize_Num;
    public Transform prize_GetButton;
    public GameObject prize_GetButtonBlackBG;
    public UILabel prize_GetButtonText;
    /// <summary>
    /// Filled by ChangeThisUI; GetPrizeHandler grants from it. Both run only when prize_GetButton
    /// is assigned, so it is set before any claim.
    /// </summary>
    Dictionary<int, int> prizeDic;

    #endregion

    #region  ------ Fly Animation ------
    public Transform flyEndPoint;
    public UISprite flyIcon;
    #endregion


    #region  -------- Unity Start -------

    private void Start()
    {
        if (prize_GetButton != null)
        {
            UIEventListener.Get(prize_GetButton.gameObject).onClick += GetPrizeHandler;
        }
    }


    private void OnEnable()
    {
        DoEnable();
    }

    private void DoEnable()
    {
        if (prize_GetButton != null)
        {
            ChangeThisUI();
        }

        // Old rows are destroyed before the activity check, so a nonzero NowActivityId leaves the
        // list empty.
        GameObjectUtil.DestroyChildren(panelParent);
        List<GreetingValueModel> list = PlayerSession.getInstance().GetGreetingValueList();
        
        if (PlayerSession.getInstance().NowActivityId != 0)
        {
            
            return;
        }

        StartCoroutine(UpdateModel(list));

    }


    private IEnumerator UpdateModel(List<GreetingValueModel> models)
    {
        // One frame before the first row and one after each row, spreading instantiation over
        // frames.
        yield return null;
        for (int i = 0; i < models.Count; i++)
        {
            GameObject go = CreatePrefab();
            if (go != null)
            {
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                go.GetComponent<GreetingUI>().setId(models[i].Id);
                go.GetComponent<GreetingUI>().ChangeThisUI();
                yield return null;

            }

        }
        // Repositioned once, after every row exists.
        panelParent.GetComponent<UIGrid>().Reposition();



    }

    private GameObject CreatePrefab()
    {
        GameObject go = Instantiate(prefab) as GameObject;

        return go;
    }
    #endregion

    /// <summary>
    /// 这儿进行判断，如果可以领取了就会获得奖励，然后进行下一次的搜集 
    /// </summary>
    /// <param name="go"></param>
    private void GetPrizeHandler(GameObject go)
    {
        //七星招财每天的时候首先恢复到初始的值，然后进行领取
        if (PlayerSession.getInstance().PlayerInfo.IsGetGreetingPrize == 0 && PlayerSession.getInstance().IsFinishGreetingCollection())
        {
            //都是可以领取的时候 然后播放一个飞行动画，播放完毕之后做出相应的数据上的改变 
            FlyAnimation();

            // Grants the prizes from the last ChangeThisUI, taken from the greeting type active at
            // that time.
            foreach (KeyValuePair<int, int> pair in prizeDic)
            {
                BuyAndRechargeUtil.SaveItem(pair.Key, pair.Value);
            }

            // Marked claimed, then the greeting data is reset, so DoEnable below redraws the
            // header and rows from the reset state.
            PlayerSession.getInstance().SaveHaveGetGreetingPrize();
            PlayerSession.getInstance().ResetGreetingData();
                       
            //重置都是为了下个间隔期间进行搜集
            DoEnable();
            PopViewCloseControl.GetInstance().ChengYuRedPoint(false);
            MainMenuPanel.main.ShowRedPoint();
        }
    }



    #region  --------  Change Model  --------
    private void ChangeThisUI()
    {
        int TotalCount = PlayerSession.getInstance().GetGreetingValueTotalCount();
        int nowCount = PlayerSession.getInstance().GetHaveFinishGreetingCount();
        // Greetings still to collect, e.g. 7 in total with 3 done gives "4".
        this.leaveNumLabel.text = (TotalCount - nowCount).ToString();

        //获得总的邀请函的Type 
        int Type = PlayerSession.getInstance().GetGreetingValueType();
        // The current greeting type selects which type model's prizes are shown and granted.
        GreetingTypeModel Typemodel=ConfigContext.GetInstance().GetGreetingTypeModelByType(Type);

        //修改奖励
        //获得奖励
        this.prizeDic = Typemodel.getPrizeDic();

        //设置奖励ui
        int index = 0;
        foreach (KeyValuePair<int, int> pair in prizeDic)
        {
            ItemModel itemModel = ConfigContext.GetInstance().GetItemById(pair.Key);
            this.prize_Icon[index].spriteName = itemModel.getIcon();
            // Overwritten per prize, so flyIcon shows the last prize while FlyAnimation starts it
            // at the first prize slot.
            this.flyIcon.spriteName = itemModel.getIcon();

            this.prize_Num[index].text = pair.Value.ToString() + "个";

            index++;
        }

        //判断是否可以领取
        if (PlayerSession.getInstance().IsFinishGreetingCollection() == true)
        {
            if (PlayerSession.getInstance().PlayerInfo.IsGetGreetingPrize == 0)
            {
                this.prize_GetButton.gameObject.SetActive(true);
                this.prize_GetButtonBlackBG.SetActive(false);
                this.prize_GetButtonText.text = "领取";
            }
            else
            {
                this.prize_GetButton.gameObject.SetActive(false);
                this.prize_GetButtonBlackBG.SetActive(true);
                this.prize_GetButtonText.text = "已领取";
            }
            
        }
        else
        {
            this.prize_GetButton.gameObject.SetActive(false);
            this.prize_GetButtonBlackBG.SetActive(true);
            this.prize_GetButtonText.text = "未完成";
        }
    }

    #endregion

    #region  ------ Fly Animation ------
    public void FlyAnimation()
    {
        CancelInvoke("HideFlyIcon");
        // Uses the first prize icon's local position, so flyIcon and prize_Icon[0] need the same
        // parent space.
        flyIcon.gameObject.transform.localPosition = this.prize_Icon[0].transform.localPosition;
        flyIcon.gameObject.SetActive(true);
        TweenPosition.Begin(this.flyIcon.gameObject, 0.5f, this.flyEndPoint.localPosition);

        // 0.6 s is just past the 0.5 s tween, so the icon hides after arriving; CancelInvoke above
        // stops an earlier timer hiding a new flight.
        Invoke("HideFlyIcon", 0.6f);
    }

    /// <summary>
    /// 设置飞行的图片为false
    /// </summary>
    private void HideFlyIcon()
    {
        this.flyIcon.gameObject.SetActive(false);
    }

    #endregion

}
