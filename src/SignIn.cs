/*
 * One day cell of the sign-in popup. Id holds the configured day number, which SignInPopupPanel
 * compares with today's index, and the show and hide methods toggle the haveGet and check sprites.
 */
using UnityEngine;

public class SignIn : MonoBehaviour {

	public UILabel countLabel;
	public UISprite backGroundSprite;
	public UISprite haveGetSprite;
	public UISprite checkSprite;
	public UISprite prizeIcon;

	private int id;
	
	public void SetCountLabel(string showStr) {
		countLabel.text = showStr;
	}

	public void SetPrizeIcon(string name){
		prizeIcon.spriteName = name;
	}

	public void ChangeBackGround(string background) {
		backGroundSprite.spriteName = background;
	}

	public void ShowHaveGetSprite() {
		haveGetSprite.gameObject.SetActive (true);
	}

	public void HideHaveGetSprite() {
		haveGetSprite.gameObject.SetActive (false);
	}

	public void ShowCheckSprite() {
		checkSprite.gameObject.SetActive (true);
	}

	public void HideCheckSprite() {
		checkSprite.gameObject.SetActive (false);
	}

	public int Id {
		get{return id;}
		set{id = value;}
	}
}
