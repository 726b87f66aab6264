/*
 * Shows one SDK activity as a popup. Type 3 shows the CDKey entry view; other types show the gift
 * view with name, description and, for type 2, a price. Both claim buttons call
 * AndroidSDKManager.SMSGetGift with the activity id, sending the typed key only for CDKeys, and
 * pass the panel's StartUpdateModel as the callback. Closing hides the popup and, if a callback
 * was set through the three-argument ChangeUI, calls it with the stored index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SDKActivityPop : MonoBehaviour
{

    public GameObject CDKeyGameObject;
    public UILabel cdkeyLabel;
    public Transform cdkeyButton;
    public Transform cdkeyCloseButton;

    public GameObject GiftGameObject;
    public UILabel titleName;
    public UILabel giftDesc;
    public UILabel giftPrice;

    public Transform giftBagButton;
    public Transform giftBagCloseButton;

    public delegate void CloseComplete(int index);

    private int giftId;

    private CloseComplete closeComplete;

    private int nowIndex;

    private float spendTime;

    /// <summary>
    /// The open animation adds 0.1 per frame until it reaches this value, so it lasts roughly 30
    /// frames whatever the frame rate.
    /// </summary>
    private float totalTime = 3f;

    void Start()
    {
        UIEventListener.Get(cdkeyButton.gameObject).onClick += GetCDKey;
        UIEventListener.Get(cdkeyCloseButton.gameObject).onClick += CDKeyClose;

        UIEventListener.Get(giftBagButton.gameObject).onClick += GetGiftBag;
        UIEventListener.Get(giftBagCloseButton.gameObject).onClick += GiftBagClose;
    }

    public void PlayOpenAnimation()
    {
        // Stopping by name first restarts the animation rather than running two copies at once.
        // This works only because it is also started by name.
        StopCoroutine("OpenAnimation");
        StartCoroutine("OpenAnimation");
    }

    private IEnumerator OpenAnimation()
    {
        gameObject.transform.localScale = Vector3.zero;
        spendTime = 0f;
        while (spendTime < totalTime)
        {
            // Lerping from the current scale gives an ease-in. The first frame uses t = 0, the
            // second moves about 1/30 of the way, and t keeps growing toward 1.
            gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, Vector3.one, spendTime / totalTime);
            spendTime += 0.1f;
            yield return null;
        }
    }

    public void ChangeUI(SDKActivityModel model, CloseComplete closeFuc, int index)
    {
        this.closeComplete = closeFuc;
        this.nowIndex = index;
        ChangeUI(model);
    }

    public void ChangeUI(SDKActivityModel model) 
    {
        giftId = model.getActive_Id();

        if (model.getActive_Type() == 3)
        {
            GiftGameObject.SetActive(false);
            CDKeyGameObject.SetActive(true);
        }
        else
        {
            GiftGameObject.SetActive(true);
            CDKeyGameObject.SetActive(false);

            titleName.text = model.getActive_Name();
            giftDesc.text = model.getActive_Desc();

            if (model.getActive_Type() == 2)
            {
                giftPrice.gameObject.SetActive(true);
                // The money value is divided by 100 and shown with two decimals plus 元, so 600
                // becomes 6.00元.
                giftPrice.text = string.Format("{0:0.00}", (model.getMoeny() / 100f)) + "元";
            }
            else
            {
                giftPrice.gameObject.SetActive(false);
            }
        }
    }

    private void GetCDKey(GameObject go)
    {
        string cdkey = cdkeyLabel.text;
        // Only an empty or whitespace-only key is rejected, with a two-second alert.
        if (string.IsNullOrEmpty(cdkey.Trim()) || cdkey.Length < 0)
        {
            Alert.ShowSingle("兑换码不能为空!", 2f);
            return;
        }
        AndroidSDKManager.GetInstance().SMSGetGift(giftId, cdkey, SDKActivityPanel.GetInstance().StartUpdateModel);
    }

    private void CDKeyClose(GameObject go)
    {
        ClosePop();
    }

    private void GetGiftBag(GameObject go)
    {
        // Gift and recharge claims send no key.
        AndroidSDKManager.GetInstance().SMSGetGift(giftId, null, SDKActivityPanel.GetInstance().StartUpdateModel);
    }

    private void GiftBagClose(GameObject go)
    {
        ClosePop();
    }

    public void ClosePop()
    {
        // Deactivating first stops the open coroutine. The callback may then reactivate this popup
        // with the next activity.
        gameObject.SetActive(false);

        if (closeComplete != null)
        {
            closeComplete(nowIndex);
        }
    }

}
