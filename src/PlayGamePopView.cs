/*
 * Popup that, when enabled, shows an opaque mask and the player's current coin and diamond item
 * counts; its back button hides both the popup and the mask.
 */
using UnityEngine;

public class PlayGamePopView : MonoBehaviour {
    public GameObject backButton;

    public UILabel topPopStar;

    public UILabel topPopGem;

    public GameObject mask_Opaque;

    void Awake()
    {
        UIEventListener.Get(backButton).onClick += BackButtonButtonHandler;
    }

    void OnEnable()
    {
        mask_Opaque.SetActive(true);
        ItemModel starModel = PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId);
        topPopStar.text = starModel.getCount().ToString();
        ItemModel gemModel = PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().DiamondItemId);
        topPopGem.text = gemModel.getCount().ToString();
    }

    void BackButtonButtonHandler(GameObject go)
    {
        gameObject.SetActive(false);
        mask_Opaque.SetActive(false);
    }
}
