/*
 * Shows the state of a timed item producer from ProduceItem. While it works, each frame polls the
 * pending production: with none waiting it shows a countdown and waiting text, and with one
 * waiting it shows the claim button. Claiming rewards the player, consumes the production and
 * refetches the next production time, and for five seconds afterwards the description shows what
 * was won. While the producer is not working, OnEnable shows a teaser text and the presell button
 * instead.
 */
using System;
using UnityEngine;
using System.Collections;

public class CunZhangJiNengPrizePanel : MonoBehaviour
{

    public UILabel PrizeDesLabel;
    public UILabel TimeLabel;
    public GameObject GetPrizeButton;
    public GameObject PreSellButton;
    System.DateTime nexttime;
    private ProduceItemRemote pRemote;

    private PossibilitiesModelRemote prizeproduction;

    private string prizeProductionDes;
    private bool prizeDesLabelMutex;

    void Awake()
    {
        pRemote = ProduceItem.GetInstance();
    }

    void Start()
    {
        UIEventListener.Get(GetPrizeButton).onClick += GetPrizeButtonHandler;
        UIEventListener.Get(PreSellButton).onClick += PresellButtonHandler;
    }


   

    void OnEnable()
    {
        // nexttime is fetched on each enable so that the countdown is current whenever the panel
        // reopens.
        pRemote.GetNextProduceTime(out nexttime);

        if (pRemote.IsProduceItemWorking())
        {
            PreSellButton.SetActive(false);
        }
        else
        {
            PrizeDesLabel.text = "想拥有发明家技能吗？还等什么？";
            PreSellButton.SetActive(true);
        }


    }

    void Update()
    {
        if (pRemote.IsProduceItemWorking())
        {
            prizeproduction = pRemote.GetProduction();
            UpdateTimeLabel();
            UpdatePrizeDesLabel();
            UpdateGetPrizeButton();
        }
    }

    private void UpdateTimeLabel()
    {
        // The countdown label is visible only while nothing is waiting to be claimed.
        TimeLabel.gameObject.SetActive(prizeproduction == null);
        if (prizeproduction == null)
        {
            System.TimeSpan timesub = nexttime.Subtract(System.DateTime.Now);
            // Only the hour, minute and second parts are kept, so fractions of a second are
            // dropped: 1h 2m 3.7s left is shown as 01:02:03.
            System.TimeSpan newtime = new System.TimeSpan(timesub.Hours, timesub.Minutes, timesub.Seconds);
            TimeLabel.text = "距离下一次发明\r\n" + newtime;
        }
    }


    private void UpdatePrizeDesLabel()
    {
        PrizeDesLabel.gameObject.SetActive(true);
        // While prizeDesLabelMutex is set, the claimed prize text overrides the usual messages.
        if (!prizeDesLabelMutex)
        {
            if (prizeproduction != null)
            {
                PrizeDesLabel.text = "惊喜降临，发明家有奖励要给您！";
            }
            else
            {
                PrizeDesLabel.text = "稍等片刻，我们的发明家需要休息！";
            }
        }
        else
        {
            PrizeDesLabel.text = "你得到了" + prizeProductionDes;
        }
    }

    private void UpdateGetPrizeButton()
    {
        if (prizeproduction == null)
        {
            GetPrizeButton.SetActive(false);
        }
        else
        {
            GetPrizeButton.SetActive(true);
        }
    }

    private void GetPrizeButtonHandler(GameObject go)
    {
        // The text is captured and the prize given before ConSumeProduction. The button is active
        // only while prizeproduction is non-null.
        prizeProductionDes = prizeproduction.ToString();
        Debug.Log("doGetPrize");
        StartCoroutine(changeAndFinallyReSetPrizeDesLabelMutex());

        prizeproduction.RewardOwnself();
        pRemote.ConSumeProduction();
        // nexttime is refetched after consuming, so the countdown follows the producer's updated
        // time.
        pRemote.GetNextProduceTime(out nexttime);
    }
    
   
    private void PresellButtonHandler(GameObject go)
    {
        
    }


    
    /// <summary>
    /// Keeps the claimed prize text up for five seconds by holding prizeDesLabelMutex, then
    /// releases it.
    /// </summary>
    private IEnumerator changeAndFinallyReSetPrizeDesLabelMutex()
    {
        int showPrizeTime = 5;
        prizeDesLabelMutex = true;
        yield return new WaitForSeconds(showPrizeTime);
        prizeDesLabelMutex = false;
    }


}
