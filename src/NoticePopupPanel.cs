/*
 * Clicking the close button plays a UI sound, hides NoticeMenuPanel through PanelController, then
 * removes the dim background.
 */
using UnityEngine;

public class NoticePopupPanel : MonoBehaviour {
	
	public Transform closeButton;
    public string url;
	void Start () {
		
		UIEventListener.Get(closeButton.gameObject).onClick+=ClosePopupHandler;
	}

	void ClosePopupHandler(GameObject go){
		
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.NoticeMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
	}
}
