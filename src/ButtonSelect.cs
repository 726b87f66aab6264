/*
 * Tab switching for a pop-up, where the button at each index selects the page at the same index,
 * so buttons and pages must line up. A click plays sound 14024, swaps the sprite names and shows
 * only that page.
 */
using UnityEngine;

/// <summary>
/// 弹窗上的页签：选中的按钮换成选中的图，只显示它的页面
/// </summary>
public class ButtonSelect : MonoBehaviour {

	public UISprite[] buttons;
	public GameObject[] pages;
	public string selectedSpriteName;
	public string normalSpriteName;

	void Start() {
		foreach (UISprite button in buttons) {
			UIEventListener.Get(button.gameObject).onClick += ButtonClickHandler;
		}
	}

	private void ButtonClickHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		for (int i = 0; i < buttons.Length; i++) {
			if (buttons[i].gameObject == go) {
				ChangeButton(i);
			}
		}
	}

	/// <summary>
	/// An index out of range leaves every button on the normal sprite and every page hidden.
	/// </summary>
	public void ChangeButton(int index) {
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].spriteName = i == index ? selectedSpriteName : normalSpriteName;
		}
		for (int i = 0; i < pages.Length; i++) {
			pages[i].SetActive(i == index);
		}
	}
}
