/*
 * Sets the count text and the icon sprite of one obtained-item display.
 */
using UnityEngine;

public class HaveGetItem : MonoBehaviour 
{
	public UILabel itemCount;
	public UISprite itemIcon;

	public void setCountLabel(string count)
	{
		itemCount.text=count;
	}

	public void setItemIcon(string iconName)
	{
		itemIcon.spriteName=iconName;
	}

}
