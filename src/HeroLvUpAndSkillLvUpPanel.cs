/*
 * Shows a popup with two tabs, hero level-up and skill level-up, for the hero whose id is in
 * PlayerSession.selectHeroId. Start wires the three buttons and shows each tab's hint object only
 * while that side is not at full level. ShowThisPanel records which screen opened the popup and
 * chooses the starting tab, and ClosePopupHandler uses that record to decide where to return.
 */
using UnityEngine;

public class HeroLvUpAndSkillLvUpPanel : GameBasePanel
{
	
	public Transform closeMenu;
	
	public UISprite heroLvUpButton;
	public UISprite skillLvUpButton;
	public GameObject heroLvUpGameObject;
	public GameObject skillLvUpGameObject;
	public GameObject heroLvUpTiShiGameObject;
	public GameObject skillLvUpTiShiGameObject;
	
	/// <summary>
	/// Written by ShowThisPanel and read by ClosePopupHandler. Until ShowThisPanel runs it holds
	/// the enum's default value.
	/// </summary>
	UpgradeUIEnum upgradeType;
	
	void Start ()
	{
		// Handlers are added with +=, so Start must run only once per panel instance or each click
		// would fire more than once.
		UIEventListener.Get (closeMenu.gameObject).onClick += ClosePopupHandler;
		UIEventListener.Get (heroLvUpButton.gameObject).onClick += ShowHeroLvUp;
		UIEventListener.Get (skillLvUpButton.gameObject).onClick += ShowSkillLvUp;
		
		HeroModel model = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
		if (CheckIsFullHeroLevel (model)) {
				heroLvUpTiShiGameObject.SetActive (false);
		} else {
				heroLvUpTiShiGameObject.SetActive (true);
		}
		
		if (CheckIsFullSkillLevel (model)) {
				skillLvUpTiShiGameObject.SetActive (false);
		} else {
				skillLvUpTiShiGameObject.SetActive (true);
		}
	}
	
	public void ShowThisPanel(UpgradeUIEnum type){
		upgradeType = type;
		heroLvUpGameObject.SetActive (false);
		
		HeroModel model = PlayerSession.getInstance ().GetHeroModelById (PlayerSession.getInstance ().selectHeroId);
		// If the hero level is not full, the hero tab opens. Otherwise both remaining branches
		// open the skill tab, whether or not the skills are full.
		if (!CheckIsFullHeroLevel(model)) {
				heroLvUpGameObject.SetActive (false);
				ShowHeroLvUp (heroLvUpButton.gameObject);
		} else if (!CheckIsFullSkillLevel(model)) {
				skillLvUpGameObject.SetActive (false);
				ShowSkillLvUp (skillLvUpButton.gameObject);
		} else {
				skillLvUpGameObject.SetActive (false);
				ShowSkillLvUp (skillLvUpButton.gameObject);
		}
	}
	
	void ShowHeroLvUp (GameObject go)
	{
		// Each button in this panel plays the same UI sound id before acting.
		MusicManager.GetInstance ().PlayUIAudio (14024);
		heroLvUpGameObject.SetActive (true);
		skillLvUpGameObject.SetActive (false);
		// The active tab gets the red sprite and the other tab the yellow one. ShowSkillLvUp swaps
		// them.
		heroLvUpButton.spriteName = "Player_RedButton";
		skillLvUpButton.spriteName = "Player_YellowButton";
		
		HeroModel model = PlayerSession.getInstance ().GetHeroModelById (PlayerSession.getInstance ().selectHeroId);
		// The hint is recomputed on every tab switch from the current model rather than reused
		// from Start.
		if (CheckIsFullHeroLevel (model)) {
				heroLvUpTiShiGameObject.SetActive (false);
		} else {
				heroLvUpTiShiGameObject.SetActive (true);
		}
	}
	
	void ShowSkillLvUp (GameObject go)
	{
		MusicManager.GetInstance ().PlayUIAudio (14024);
		skillLvUpGameObject.SetActive (true);
		heroLvUpGameObject.SetActive (false);
		heroLvUpButton.spriteName = "Player_YellowButton";
		skillLvUpButton.spriteName = "Player_RedButton";
		
		HeroModel model = PlayerSession.getInstance ().GetHeroModelById (PlayerSession.getInstance ().selectHeroId);
		if (CheckIsFullSkillLevel (model)) {
				skillLvUpTiShiGameObject.SetActive (false);
		} else {
				skillLvUpTiShiGameObject.SetActive (true);
		}
	}

	bool CheckIsFullHeroLevel (HeroModel model)
	{
		// This is strict equality, so a level that is above FullLv still counts as not full.
		if (model.Level == PlayerSession.getInstance ().FullLv) {
				return true;
		}
		return false;
	}

	bool CheckIsFullSkillLevel (HeroModel model)
	{
		// All four skill levels must equal SkillFullLv. For example, if three are at SkillFullLv
		// and ShieldLv is one below, this returns false and the hint stays visible.
		if (model.MagentLv == PlayerSession.getInstance ().SkillFullLv  && model.ShieldLv == PlayerSession.getInstance ().SkillFullLv && model.PaperAirPlaneLv == PlayerSession.getInstance ().SkillFullLv && model.ScoreAdditionLv == PlayerSession.getInstance ().SkillFullLv  ) {
				return true;
		}
		return false;
	}
	
	void ClosePopupHandler (GameObject go){
		MusicManager.GetInstance ().PlayUIAudio (14024);
		// Main sends an OnShowHeroInfo notice to the UI and closes the menu popup and its black
		// background. Relieve and GameOver instead swap the in-game upgrade popup for the revive
		// or game-over popup. Any other value only closes the menu popup and its background.
		switch (upgradeType) {
			case UpgradeUIEnum.Main:
				NotifyUtil.SendNotifyToUI (GamePlayPanelEnum.OnShowHeroInfo, null);
				PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.UpgradeMenuPanel);
				PanelController.getInstance().HideBlackBackGround();
				break;
			case UpgradeUIEnum.Relieve:
				GamePlayPanelController.getInstance().HidePopup(GamePlayPanelController.GamePlayUIPanelEnum.UpgradePanel);
				GamePlayPanelController.getInstance().DisplayPopup(GamePlayPanelController.GamePlayUIPanelEnum.RelivePanel);
				break;
			case UpgradeUIEnum.GameOver:
				GamePlayPanelController.getInstance().HidePopup(GamePlayPanelController.GamePlayUIPanelEnum.UpgradePanel);
				GamePlayPanelController.getInstance().DisplayPopup(GamePlayPanelController.GamePlayUIPanelEnum.GameOverPanel);
				break;
			default:
				PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.UpgradeMenuPanel);
				PanelController.getInstance().HideBlackBackGround();
				break;
		}
	}
	
}
