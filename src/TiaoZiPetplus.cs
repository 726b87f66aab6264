/*
 * Draws a decimal value as digit sprites. The value is turned into text and split at the point
 * into integer and fraction characters. Each character then sets the sprite name and size of the
 * UISprite at the same position in BeforePointSpt or AfterPointSpt. Sprites past the digit count
 * keep their previous state.
 */
using UnityEngine;
using System.Collections;

public class TiaoZiPetplus : MonoBehaviour
{
	public UISprite[] BeforePointSpt;
	public UISprite[] AfterPointSpt;

	// ============================================================
	// 根据数字里的字符填充具体的数字图片
	// ============================================================
	public void UpdatePlusSprite(decimal plusvalue)
	{
		string plusvaluestring=plusvalue.ToString();
		ArrayList beforepoint;
		ArrayList afterpoint;
		// For 1.25, analyzeValue gives '1' before the point and '2','5' after it.
		// BeforePointSpt[0] becomes sprite "1" at 30x40, and AfterPointSpt[0] and [1] become "2"
		// and "5" at 40x40. Each array needs at least as many entries as it has digits.
		analyzeValue(plusvaluestring,out beforepoint,out afterpoint);

		for(int i=0;i<beforepoint.Count;i++)
		{
			char c=(char)beforepoint[i];
			int width;
			int height;
			getBestView(c,out width,out height);
			UISprite CharSprite=BeforePointSpt[i];
			CharSprite.spriteName=c.ToString();
			CharSprite.width=width;
			CharSprite.height=height;
		}

		for(int i=0;i<afterpoint.Count;i++)
		{
			char c=(char)afterpoint[i];
			int width;
			int height;
			getBestView(c,out width,out height);
			UISprite CharSprite=AfterPointSpt[i];
			CharSprite.spriteName=c.ToString();
			CharSprite.width=width;
			CharSprite.height=height;
		}
	}
	// ============================================================
	// 获取具体数字及符号的尺寸
	// ============================================================
	void getBestView(char c,out int width ,out int height)
	{
		// Digit '1' gets 30x40 and every other digit gets 40x40; any other character, such as a
		// minus sign, keeps 0x0.
		width=0;
		height=0;
		int bigwidth=30;
		int bigheight=40;
		int smallwidth=40;
		int smallheight=40;
		hz<int,int> bigV=new hz<int,int>(bigwidth,bigheight);
		hz<int,int> smallV=new hz<int,int>(smallwidth,smallheight);
		switch(c)
		{
		case '0':
		case '2':
		case '3':
		case '4':
		case '5':
		case '6':
		case '7':
		case '8':
		case '9':
			width=smallV.width;
			height=smallV.height;
			break;
		case '1':
			width=bigV.width;
			height=bigV.height;
			break;
		}
	}
	// ============================================================
	// 分析数字
	// -->把整数小数分离，同时在每个List里面把char添加进来。
	// ============================================================
	void analyzeValue(string valuestring,out ArrayList beforepoint,out ArrayList afterpoint)
	{
		beforepoint=new ArrayList();
		afterpoint=new ArrayList();
		char point='.';
		char[] chars=valuestring.ToCharArray();
		// IndexOf gives -1 when there is no point, so every character goes before it; the point
		// itself is added to neither list.
		int index=valuestring.IndexOf(point);
		for(int i=0;i<chars.Length;i++)
		{
			char c=(char)chars[i];
			if(index>=0){
				if(i>index)
					afterpoint.Add(c);
				if(i<index)
					beforepoint.Add(c);
			}
			else{
				beforepoint.Add(c);
			}
		}
	}
}
