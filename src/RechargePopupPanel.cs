/*
 * Lists recharge items in a two-column grid. UpdateAllGoods clears the grid and starts ShowGoods,
 * which waits a frame, sorts the configured items by ShowOrder, drops one item when the
 * IsBuyYangYangFuZhuang flag is 1, and instantiates a Recharge cell for each remaining item.
 * Closing is refused while a recharge is in progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class RechargePopupPanel : GameBasePanel {
	
	public Transform closeMenu;
	
	public Transform panelParent;
	public GameObject goodsPrefab;
	
	void Start() {
		UIEventListener.Get (closeMenu.gameObject).onClick += new UIEventListener.VoidDelegate (ClosePopupHandler);
	}
	
	public void UpdateAllGoods() {
		Debug.Log ("update goods");
		GameObjectUtil.DestroyChildren (panelParent);
		StartCoroutine(ShowGoods(goodsPrefab, panelParent));
	}
	
	void ClosePopupHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(GameUISoundEnum.ClickButton);
		if (LoadingController.Instance.loginProxy.GetIsNowRecharge ()) {
			AlertTextModel model = ConfigContext.GetInstance().GetAlertTextById(12038);
			Alert.ShowSingle(model.getText(), model.getTime());
		}else {
			PanelController.getInstance ().HidePopup (PanelController.UIPanelEnum.RechargeMenuPanel);
			PanelController.getInstance().HideBlackBackGround();
		}
	}
	
	private GameObject CreateGoodsSprite(GameObject goodsPrefab) {
		GameObject go = Instantiate (goodsPrefab) as GameObject;
		return go;
	}
	
	private IEnumerator ShowGoods(GameObject goodsPrefab, Transform panelParent) {
		yield return null;
		List<RechargeModel> rechargeList = ConfigContext.GetInstance ().GetRechargeList ();
		List<RechargeModel> models = rechargeList.OrderBy (s => s.ShowOrder).ToList ();
		for (int i = 0; i < models.Count; i++) {
			// Only the first item with Id 6001 is removed, and the loop stops right away so the
			// shifted list is not walked further.
			if (models [i].Id == 6001 && PlayerSession.getInstance ().PlayerInfo.IsBuyYangYangFuZhuang == 1) {
				models.Remove (models [i]);
				break;
			}
		}
		for (int i = 0; i < models.Count; i++ ) {
			GameObject go = CreateGoodsSprite(goodsPrefab);
			
			if (go != null) {
				// Row i/2 and column i%2 map to local positions 200 apart: i 0 sits at (-100,100),
				// i 1 at (100,100), i 2 at (-100,-100).
				int mod = i / 2;
				int rem = i % 2;
				Vector3 defPos = new Vector3 (rem * 200 - 100, mod * -200 + 100, 0);
				go.transform.parent = panelParent;
				go.transform.localPosition = defPos;
				go.transform.localScale = Vector3.one;
				go.GetComponent<Recharge>().id = models[i].Id;
				go.GetComponent<Recharge>().SetIcon(models[i].Icon);
				go.GetComponent<Recharge>().SetPrice(models[i].Price.ToString ());
				go.GetComponent<Recharge>().SetDescribe(models[i].ShowStr);
				// A Discount of exactly "0" hides the discount sprite; any other value is shown as
				// text.
				if("0".Equals(models[i].Discount)) {
					go.GetComponent<Recharge>().HideDisCount();
				}else {
					go.GetComponent<Recharge>().SetDisCuont(models[i].Discount);
				}
				go.GetComponent<Recharge>().SetItemInfo(models[i]);
			}
		}
	}
}
