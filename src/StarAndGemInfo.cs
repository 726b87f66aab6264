/*
 * Shows the player's gold-coin and diamond item counts in two labels. They are refreshed on each
 * enable, and whenever UpdateCount is called through the singleton set in Awake.
 */
using UnityEngine;

public class StarAndGemInfo : MonoBehaviour {

	// ---- 单例 ----
	private static StarAndGemInfo instance = null;
	public static StarAndGemInfo GetInstance() {
		return instance;
	}

	void Awake(){
		instance = this;
	}

    public UILabel starNumLabel;
	public UILabel gemNumLabel;

	void OnEnable(){
		UpdateCount();
	}

	public void UpdateCount(){
        ItemModel starItem = PlayerSession.getInstance().GetItemModelById(
            PlayerSession.getInstance().GoldCoinItemId);
        starNumLabel.text = starItem.getCount().ToString();

        ItemModel diamondItem = PlayerSession.getInstance().GetItemModelById(
            PlayerSession.getInstance().DiamondItemId);
        gemNumLabel.text = diamondItem.getCount().ToString();

	}
}
