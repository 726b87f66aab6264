/*
 * Clicking the close button hides the MusicMenuPanel popup through PanelController and removes the
 * dim background.
 */
using UnityEngine;

public class MusicPopupPanel : MonoBehaviour {
	
	public Transform closeButton;

	void Start () {
		
		UIEventListener.Get(closeButton.gameObject).onClick+=ClosePopupHandler;
	}

	void ClosePopupHandler(GameObject go){
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.MusicMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
	}
}
