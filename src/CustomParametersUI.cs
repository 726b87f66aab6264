/*
 * Drives one row of a custom-reward list. UpdateUI first calls CheckCustom, which marks entries
 * finished from finished achievements and fully unlocked clothes sets, then shows the model's
 * title and description plus a button whose sprite and labels follow the status stored in
 * PlayerSession. That status is compared with 1, 0 and -1. When it is 1, GetButtonHandler is
 * attached; a click saves the new status, passes the reward string to DoGiftCode and asks
 * CustomParametersPanel to rebuild. ShouDongButtonHandler moves a status-0 entry to finished and
 * refreshes the panel the same way.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomParametersUI : MonoBehaviour {

	private CustomModel customModel;

	public GameObject getButton;
	public GameObject shouDongButton;
	public UILabel titleLabel;

	public UILabel rewardLabel;
	public GameObject hasGet;

	public GameObject greyLabel;
	public GameObject defaultLabel;

    void OnEnable()
    {       
    }

    private void GetButtonHandler(GameObject go)
    {
		// Only status 1 can be claimed. A getManyTimes value of 0 selects
		// saveCustomData_IsManyTimes and any other value selects saveCustomData_Default, while the
		// gift code is sent in both cases.
		if(PlayerSession.getInstance().GetCustomDataIsFinished(customModel) == 1)
		{
			if(customModel.getManyTimes() == 0)
			{
				PlayerSession.getInstance().saveCustomData_IsManyTimes(customModel);
				AndroidSDKManager.GetInstance().DoGiftCode(customModel.getRewardStr());
			}
			else
			{
				PlayerSession.getInstance().saveCustomData_Default(customModel);
				AndroidSDKManager.GetInstance().DoGiftCode(customModel.getRewardStr());
			}
			
			// After a claim, ids 49009 and 49011 also reset their endless-mode reward counters to
			// 0.
			if(customModel.getId() == 49009)
			{
				PlayerSession.getInstance().SaveEndless_Continuous_FewTimes_Score_Reward(0);
			}
			if(customModel.getId() == 49011)
			{
				PlayerSession.getInstance().SaveEndless_Continuous_FewTimes_CollectSun_Reward(0);
			}
			CustomParametersPanel.GetInstance().UpdateCustomParametersPanel();
			
			Debug.Log("领取成功");
		}
		else
		{
			Debug.Log("已经领取");
		}
    }


	private void ShouDongButtonHandler(GameObject go)
	{
		if(PlayerSession.getInstance().GetCustomDataIsFinished(customModel) == 0)
		{
			Debug.Log("手动重置");
			PlayerSession.getInstance().saveCustomData_Finished(customModel);
			CustomParametersPanel.GetInstance().UpdateCustomParametersPanel();
		}
	}

	public void UpdateUI(CustomModel model)
	{
		CheckCustom();
		customModel = model;
		titleLabel.text = model.getTitle();
		rewardLabel.text = model.getDescribe();
		// Ids 49005 to 49007 keep the button hidden in every status branch below.
		bool excluded = model.getId() == 49005 || model.getId() == 49006 || model.getId() == 49007;
		if(excluded)
		{
			getButton.SetActive(false);
		}
		if(PlayerSession.getInstance().GetCustomDataIsFinished(model) == 1)
		{
			getButton.GetComponent<UISprite>().spriteName = "NewYellowButton_150";
			defaultLabel.SetActive(true);
			greyLabel.SetActive(false);
			getButton.SetActive(false);
			getButton.SetActive(!excluded);
			UIEventListener.Get(getButton.gameObject).onClick += GetButtonHandler;

		}
		else
		{
			getButton.GetComponent<UISprite>().spriteName = "NewYellowButtonBlack_150";
			defaultLabel.SetActive(false);
			greyLabel.SetActive(true);
			getButton.SetActive(false);
			getButton.SetActive(!excluded);
		}
		
		// Status -1 takes the else branch above, so hasGet is shown on top of the grey layout.
		if(PlayerSession.getInstance().GetCustomDataIsFinished(model) == -1)
		{
			hasGet.SetActive(true);
		}
		
	}

	private void CheckCustom()
	{
		List<CustomModel> customList = PlayerSession.getInstance().GetCustomList();
		if(customList.Count > 0)
		{
			List<AchieveModel> targetAchieveListLocal = PlayerSession.getInstance().GetAllAchieveModel();
			List<AchieveModel> targetAchieveListServer = ConfigContext.GetInstance().GetAchieveList();
			for(int i=0;i<targetAchieveListLocal.Count;i++)
			{
				if(targetAchieveListLocal[i].IsFinish == 1)
				{
					for(int j=0;j<targetAchieveListServer.Count;j++)
					{
						if(targetAchieveListServer[j].Id == targetAchieveListLocal[i].Id)
						{
							// A status of -1 is left untouched, so a finished achievement never
							// overwrites it.
							if(PlayerSession.getInstance().GetCustomDataIsFinished(targetAchieveListServer[j].getCustomId()) != -1)
							{
								PlayerSession.getInstance().saveCustomData_Finished(targetAchieveListServer[j].getCustomId());
							}
						}
					}
				}
			}
			CustomHeroUnclock(49022);
			CustomHeroUnclock(49021);
			

		}

	}

	private void CustomHeroUnclock(int customId)
	{
		List<ClothesModel> configList = ConfigContext.GetInstance().GetClothesList();
		
		int allSuitCount = 0;
		int unlockSuitCount = 0;
		for(int i=0;i<configList.Count;i++)
		{
			if(configList[i].getCustomId() == customId)
			{
				allSuitCount = allSuitCount + 1;
				if(PlayerSession.getInstance().GetClothesIsUnclock(configList[i].Id))
				{
					unlockSuitCount = unlockSuitCount + 1;
				}
			}
			
			
		}
		// A set counts as complete only when it has entries and all of them are unlocked: with 3
		// matching clothes and 3 unlocked the entry is saved finished, and with 2 unlocked nothing
		// changes.
		if(allSuitCount > 0 && unlockSuitCount > 0)
		{
			if(allSuitCount == unlockSuitCount && PlayerSession.getInstance().GetCustomDataIsFinished(customId) != -1)
			{
				PlayerSession.getInstance().saveCustomData_Finished(customId);
			}
		}
	}


}
