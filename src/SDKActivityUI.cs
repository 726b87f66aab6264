/*
 * One activity icon. ChangeUI sets the name label and a bag sprite by type ("PurpleBag_150" for 1,
 * "RedBag_150" for 2, "BlueBag_150" for 3) and stores the model and the callback that a click on
 * openButton receives.
 */
using UnityEngine;

public class SDKActivityUI : MonoBehaviour
{

    public delegate void OpenMyPop(SDKActivityModel model);

    public Transform openButton;
    public UILabel bagLabel;
    public UISprite bagSprite;

    private SDKActivityModel _model;

    public OpenMyPop openPop;

    private string ziSeBagName = "PurpleBag_150";
    private string RedBagName = "RedBag_150";
    private string yellowBagName = "BlueBag_150";

    void Start()
    {
        UIEventListener.Get(openButton.gameObject).onClick += OpenSDKActivityPop;
    }

    private void OpenSDKActivityPop(GameObject go)
    {
        if (openPop != null)
        {
            openPop(_model);
        }
    }

    public void ChangeUI(SDKActivityModel model, OpenMyPop func)
    {
        openPop = func;
        _model = model ;

        bagLabel.text = model.getActive_Name();

        // Any other type keeps whatever sprite the reused pooled icon showed before.
        if (model.getActive_Type() == 1)
        {
            bagSprite.spriteName = ziSeBagName;
        }
        else if (model.getActive_Type() == 2)
        {
            bagSprite.spriteName = RedBagName;
        }
        else if (model.getActive_Type() == 3)
        {
            bagSprite.spriteName = yellowBagName;
            
        }
    }
}
