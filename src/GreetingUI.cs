/*
 * Shows one greeting in the collection list: after setId, ChangeThisUI reads the saved greeting
 * value model and puts its text in greetingLabel when collected (IsGetThis is 1) or in notGetLabel
 * otherwise, showing just that label.
 */
using UnityEngine;

public class GreetingUI : MonoBehaviour
{
    private int id;


    public UILabel greetingLabel;
    public UILabel notGetLabel;

    public void setId(int outId)
    {
        this.id = outId;
    }

    public int getId()
    {
        return this.id;
    }

    public void ChangeThisUI()
    {
        GreetingValueModel save = PlayerSession.getInstance().GetGreetingModelById(id);  // 存储的 存储数据

        if (save.IsGetThis == 1)
        {
            // Both branches look up the same text by GreetingValue; only the visible label
            // differs.
            this.greetingLabel.text = ConfigContext.GetInstance().GetGreetingTextModelById(save.GreetingValue).getText();
            this.greetingLabel.gameObject.SetActive(true);
            this.notGetLabel.gameObject.SetActive(false);
        }
        else
        {
            this.notGetLabel.text = ConfigContext.GetInstance().GetGreetingTextModelById(save.GreetingValue).getText();
            this.greetingLabel.gameObject.SetActive(false);
            this.notGetLabel.gameObject.SetActive(true);
        }
    }
}
