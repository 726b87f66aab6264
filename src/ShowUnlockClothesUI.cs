/*
 * Holds an icon and two labels for the inspector, with no behaviour.
 */
using UnityEngine;

public class ShowUnlockClothesUI : MonoBehaviour {

	public UISprite icon;
	public UILabel unlockTotallabel;
	public UILabel unlockLabel;

}
