/*
 * Extension methods on GamePlayPanel that pick the selected pet's sprite and size, store its skill
 * cooldown, and show or hide the pet icons. A pet counts as present when the session's SelectPetId
 * is non-zero. InitpetCDTime must run before InitpetCDTimeUI, because the UI reads the
 * petSkillCDTime it stores through IsPetSkillWorking.
 */
using UnityEngine;

public static class ExpandGamePlayPanel  {
	
	//初始化主角宠物技能时间
	public static void InitpetCDTime (this GamePlayPanel panel) {
		// Starts negative so IsPetSkillWorking reports false when there is no pet or no skill
		// model to set a real cooldown below.
		panel.petSkillCDTime = -99f;
		Model model = new Model ();
		
		if (panel.IsPetInGame ()) {
			LoadXMLUtl.GetModelByID (ConfigContext.GetInstance ().GetPetsModelList ().ToArray (), PlayerSession.getInstance ().SelectPetId, ref model);
			PetsModel nowPetModel = model as PetsModel;
			PetsModelRemote remoteModel = nowPetModel;
			Vector2 pandaWH = new Vector2(75, 50);
			Vector2 chickenWH = new Vector2(50, 68);
			Vector2 panpanWH = new Vector2(60, 60);
			string spriteName = panel.petSprite.spriteName;
			// Pet IDs not listed here keep the panel's current sprite name and size.
			switch (nowPetModel.ID) {
			case 56001:
				spriteName = "pet_xixi";
				panel.petSprite.width = (int)chickenWH.x;
				panel.petSprite.height = (int)chickenWH.y;
				break;
			case 56002:
				spriteName = "pet_dandan";
				panel.petSprite.width = (int)pandaWH.x;
				panel.petSprite.height = (int)pandaWH.y;
				break;
			case 56003:
				spriteName = "pet_dada";
				panel.petSprite.width = (int)panpanWH.x;
				panel.petSprite.height = (int)panpanWH.y;					
				break;
			default:
				break;
			}
			panel.petSprite.spriteName =spriteName;
			// The cooldown is copied only when the pet has a skill model; otherwise it stays at
			// -99.
			if (remoteModel.GetSkillModel () != null)
				panel.petSkillCDTime = nowPetModel.CurrentCdTime;
		}
	}
	
	//初始化UI上的进度条
	public static void InitpetCDTimeUI (this GamePlayPanel panel) {
		if (panel.IsPetInGame ()) {
			panel.petSprite.gameObject.SetActive (true);
			if (panel.IsPetSkillWorking ()) {
				panel.cdpaopaoSprite.gameObject.SetActive (true);
			} else {
				panel.cdpaopaoSprite.gameObject.SetActive (false);
			}
		} else {
			panel.petSprite.gameObject.SetActive (false);
			panel.cdpaopaoSprite.gameObject.SetActive (false);
		}
	}
	
	//提供宠物是否在游戏中
	public static bool IsPetInGame (this GamePlayPanel panel) {
		int defaultId = 0;
		// An id of 0 means no pet was selected.
		return PlayerSession.getInstance ().SelectPetId == defaultId ? false : true;
	}
	
	//提供宠物是不是在进行cd
	public static bool IsPetSkillWorking (this GamePlayPanel panel) {
		return panel.petSkillCDTime > 0;
	}
	
	
	//盾牌项目 生命周期在游戏中
	public static void UpdateShieldLife (this GamePlayPanel panel) {
		string lifeItemName = "shield";
		// The coroutine runs on the panel, so Unity stops it if the panel's GameObject is
		// deactivated or destroyed.
		panel.StartCoroutine (panel.UpdateLife (lifeItemName));
	}
}
