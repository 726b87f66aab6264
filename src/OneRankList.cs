/*
 * Styles one leaderboard row. setRankNum shows a medal sprite and Inspector-set colours for ranks
 * 1 to 3, or the plain number for any other rank. setNickName falls back to a configured alert
 * text when the name is blank, and setScore prints the score.
 */
using UnityEngine;

// 一个排行榜的帖子

public class OneRankList : MonoBehaviour {
	
	
	public UISprite iconSprite;
	
	public UILabel nickNameLabel;
	
	public UILabel scoreLabel;
	
	public UILabel iconLabel;
	
	public UISprite rankBottom;
	
	public GameObject rankFirst;
	
	public Color rank1bgcolor;
	public Color rank2bgcolor;
	public Color rank3bgcolor;
	
	public Color rank1score;
	public Color rank2score;
	public Color rank3score;
	
	public Color rank1namegradient1;
	public Color rank1namegradient2;
	
	public Color rank2namegradient1;
	public Color rank2namegradient2;
	
	public Color rank3namegradient1;
	public Color rank3namegradient2;
	
	
	// 第几名
	public void setRankNum(int num , RankTypeEnum ranktype){
		
		
		// Ranks 1 to 3 replace the number label with a medal sprite and recolour the background,
		// the score and the name gradient. Only rank 1 in a RedBag ranking also turns on
		// rankFirst.
		if(num == 1){
			iconSprite.gameObject.SetActive(true);
			iconLabel.gameObject.SetActive(false);
			iconSprite.spriteName = "GoldCard_150";
			rankBottom.color = rank1bgcolor;
			scoreLabel.color = rank1score;
			
			if(ranktype==RankTypeEnum.RedBag){
				rankFirst.SetActive(true);
			}
			
			
			nickNameLabel.gradientBottom = rank1namegradient1;
			nickNameLabel.gradientTop = rank1namegradient2;
		}else if(num ==2){
			iconSprite.gameObject.SetActive(true);
			iconLabel.gameObject.SetActive(false);
			iconSprite.spriteName = "SliverCard_150";
			rankBottom.color = rank2bgcolor;
			scoreLabel.color = rank2score;
			
			nickNameLabel.gradientBottom = rank2namegradient1;
			nickNameLabel.gradientTop = rank2namegradient2;
			
		}else if(num==3){	// 等3名
			iconSprite.gameObject.SetActive(true);
			iconLabel.gameObject.SetActive(false);
			iconSprite.spriteName = "CopperCard_150";
			rankBottom.color = rank3bgcolor;
			scoreLabel.color = rank3score;
			
			nickNameLabel.gradientBottom = rank3namegradient1;
			nickNameLabel.gradientTop = rank3namegradient2;
		}else{
			// Any other rank, including 0 or negative values, is shown as text. The colours, the
			// gradient and rankFirst are not reset here, so they keep whatever an earlier call
			// set.
			iconLabel.gameObject.SetActive(true);
			iconSprite.gameObject.SetActive(false);
			iconLabel.text = num+"";
		}
		
		
	}
	

	
	// 昵称
	public void setNickName(string nickName){
		
		// A null, empty or whitespace-only name such as "  " is replaced by the text of an alert
		// fetched from config by ID.
		if(nickName == null || string.IsNullOrEmpty(nickName.Trim())){
		AlertTextModel almodel = ConfigContext.GetInstance().GetAlertTextById(12028);
		
		nickNameLabel.text = almodel.getText();
		}else{
			nickNameLabel.text = nickName;
		}
	}
	
	
	// 积分
	
	public void setScore(int score){
		scoreLabel.text = score+"";
		
	}
	
}
