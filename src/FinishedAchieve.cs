/*
 * Animates an achievement's progress number counting up, then after one second loads the next
 * achievement in its chain, if there is one.
 */
using UnityEngine;

public class FinishedAchieve : MonoBehaviour {
	
	public UISprite iconSprite;

	public UILabel progressLabel;

	public UILabel totalLabel;
	
	private int numberIndex;
	
	private int progerss;

	private int numberStep = 1;
	
	private int isFinish;
	
	public int IsFInish
	{
		get
		{
			return isFinish;
		}
		set
		{
			this.isFinish = value;
		}
	}
	
	public int id;
	
	public int Id
	{
		get { return this.id; }
		set { this.id = value; }
	}
	
	public void setIcon(string iconName)
	{
		iconSprite.spriteName = iconName;
	}
	
	public void setProgressLabel(string progress)
	{
		progressLabel.text = progress;
		// int.Parse throws on text that is not a number, so only digit strings are accepted.
		progerss = int.Parse(progress);
	}
	
	public void setTotalLabel(string total)
	{
		totalLabel.text = total;
		int value = int.Parse(total);
		// Sets the step so the count takes about twenty frames. Total 100 gives step 5, so
		// progress 37 shows 0, 5, ..., 35 and then 37; totals below 20 divide to 0 and use step 2
		// instead.
		numberStep = value/20;
		if(numberStep == 0)
			numberStep=2;
	}

	
	void Update()
	{
		// Counting runs only while isFinish is 1. The flag is cleared after the final value is
		// shown, so SetNextAchieve is scheduled only once.
		if(isFinish == 1)
		{
			if(numberIndex <= progerss)
			{
				progressLabel.text = numberIndex.ToString();
				numberIndex += numberStep;
			}
			else
			{
				progressLabel.text = progerss.ToString();
				isFinish = 0;
				Invoke("SetNextAchieve",1.0f);
			}
		}
	}
	
	void SetNextAchieve()
	{
		var currenModel = ConfigContext.GetInstance().GetAchieveById(id);
		// A next id of 0 ends the chain.
		if(currenModel.getNextId() != 0)
		{
			var model = PlayerSession.getInstance().GetAchieveModelById(currenModel.getNextId());
			var config = ConfigContext.GetInstance().GetAchieveById(currenModel.getNextId());
			Id = model.Id;
			IsFInish = model.IsFinish;
			setIcon(config.getAchieveIcon());
			var oldProgerss = PlayerSession.getInstance().GetAchieveOldProgress(config.getAchieveType());
			setProgressLabel(oldProgerss.ToString());
			setTotalLabel(config.getParameter().ToString());
				
		}
	}
}
