/*
 * Drives the in-run HUD from PlayerSession. Start and every Update copy the score, star, distance,
 * box and red bag counts into labels. Update also fills the pet cooldown bubble, but only while
 * the game is running. Other callers show or hide single widgets, and some of these set Invoke
 * timers that hide the widget again. UpdateLife is a coroutine: it finds a bar by name, waits a
 * frame for the skill to register, then drains the bar in step with the skill's persist time.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// 游戏中的界面：得分、星星、距离、宝箱、红包、血量，以及提示、引导、倒计时、boss血条和宠物技能cd
/// </summary>
public class GamePlayPanel : GameBasePanel {

	public UILabel scoreLabel;
	public UILabel goldCoinLabel;
	public UILabel distanceLabel;
	public UILabel goldBoxLabel;
	public UILabel redBagLabel;
	public UILabel coolDownLabel;
	//血量，一颗心一个
	public UISprite[] hpSprites;
	//按 FlyItemTypeEnum 的顺序：星星、宝箱、红包、成语
	public GameObject[] collectionIcons;
	//按 ArrowDirection 的顺序：左、右、上、下
	public GameObject[] guideArrows;
	//道具持续时间的进度条，物体名是道具名（shield）
	public UISprite[] lifeSprites;

	public GameObject controlGameObject;
	public GameObject flashEffect;
	public GameObject bossComing;
	public GameObject firstRelieveFreeEveryDay;
	public GameObject firstRelieveFreeEveryTime;
	public GameObject activityFinish;
	public GameObject activityDie;

	public BossHp bossHp;
	public CountDown countDown;
	public Dialogue dialogue;
	public TipsBackGroud tipsBackGroud;
	public ShowBigGoldCoinController showBigGoldCoinController;
	public FlashStarAndWing flashStarAndWing;

	//宠物技能
	public UISprite petSprite;
	public UISprite cdpaopaoSprite;
	public float petSkillCDTime;
	private float petTimer;

	void Start() {
		this.InitpetCDTime();
		this.InitpetCDTimeUI();
		UpdateInfo();
		UpdateHP();
		ShowItemsCount();
	}

	void Update() {
		UpdateInfo();
		//宠物技能cd泡泡，和 ControlPet 一样只在游戏进行时计时
		if (this.IsPetSkillWorking() && GamePlay.main.gameStatus == GameStatusEnum.Start) {
			petTimer += Time.deltaTime;
			// The timer wraps to 0 once it exceeds petSkillCDTime, so the bubble refills each
			// cycle. For example, with a 5 s cooldown, at 5.01 s it resets and fillAmount becomes
			// 0.
			if (petTimer > petSkillCDTime) {
				petTimer = 0;
			}
			cdpaopaoSprite.fillAmount = petTimer / petSkillCDTime;
		}
	}

	/// <summary>
	/// 开始跑时打开操作按钮，闪烁双倍星星和飞行器的提示
	/// </summary>
	public void SetActiveControl() {
		controlGameObject.SetActive(true);
		ShowItemsCount();
		flashStarAndWing.ShowFlashStarAndWingButton();
	}

	public void UpdateInfo() {
		PlayerSession session = PlayerSession.getInstance();
		scoreLabel.text = session.GetPlayScore().ToString();
		goldCoinLabel.text = session.GetPlayGoldCoins().ToString();
		distanceLabel.text = session.PlayDistance.ToString();
		goldBoxLabel.text = session.GetGoldBoxCount().ToString();
		redBagLabel.text = session.GetRedBagCount().ToString();
	}

	/// <summary>
	/// 显示英雄本局剩下的血量
	/// </summary>
	public void UpdateHP() {
		int hp = PlayerSession.getInstance().heroController.nowHp;
		for (int i = 0; i < hpSprites.Length; i++) {
			// Heart i shows only when i < hp. With 3 hearts, hp 2 shows hearts 0 and 1, hp above 3
			// shows all of them, and hp 0 or less hides all.
			hpSprites[i].gameObject.SetActive(i < hp);
		}
	}

	public void ShowItemsCount() {
		PlayerSession session = PlayerSession.getInstance();
		// Shows the owned counts of the double-star and wing items, looked up in the session by
		// their ids.
		flashStarAndWing.doubleCoinlable.text = session.GetItemModelById(session.DoubleGoldCoinItemId).getCount().ToString();
		flashStarAndWing.winglable.text = session.GetItemModelById(session.WingtItemId).getCount().ToString();
	}

	public void UpdateCoolDownLabel(int time) {
		// The label is hidden at 0 or below, but its text is still updated.
		coolDownLabel.gameObject.SetActive(time > 0);
		coolDownLabel.text = time.ToString();
	}

	public void OnActivityFinished(bool flag) {
		activityFinish.SetActive(flag);
	}

	public void OnActivityDie() {
		activityDie.SetActive(true);
	}

	public void UpdateTipsBackGroudLabel(string text) {
		tipsBackGroud.UpdateTipsBackGroudLabel(text);
	}

	public void ShowBigGoldScore(int score) {
		showBigGoldCoinController.ShowAlert(score);
	}

	//BossComingComponent 自己隐藏
	public void ShowBossComing() {
		bossComing.SetActive(true);
	}

	public void ShowFirstRelieveFreeEveryDay() {
		firstRelieveFreeEveryDay.SetActive(true);
		// Both show methods schedule the same hide, which clears both banners after 2 s.
		Invoke("HideFirstRelieveFree", 2f);
	}

	public void ShowFirstRelieveFreeEveryTime() {
		firstRelieveFreeEveryTime.SetActive(true);
		Invoke("HideFirstRelieveFree", 2f);
	}

	private void HideFirstRelieveFree() {
		firstRelieveFreeEveryDay.SetActive(false);
		firstRelieveFreeEveryTime.SetActive(false);
	}

	public void ShowDialogueText(int id) {
		dialogue.GetDialogueId(id);
	}

	public void ShowGuide(ArrowDirection direction) {
		guideArrows[(int)direction].SetActive(true);
	}

	public void CloseGuide(ArrowDirection direction) {
		guideArrows[(int)direction].SetActive(false);
	}

	public void FlashEffect(bool flag) {
		// Cancelling first stops an earlier timed close from hiding a newly shown flash.
		CancelInvoke("CloseFlashEffect");
		flashEffect.SetActive(flag);
	}

	public void FlashEffect(bool flag, float time) {
		FlashEffect(flag);
		if (flag) {
			// Only a shown flash gets a timed close. Calling with false just hides it and leaves
			// no close pending.
			Invoke("CloseFlashEffect", time);
		}
	}

	private void CloseFlashEffect() {
		flashEffect.SetActive(false);
	}

	/// <summary>
	/// 收集物飞到界面上后，它的图标跳一下
	/// </summary>
	public void GamePlayPanelPlayGetCollectionAnimation(FlyItemTypeEnum type) {
		// The index follows FlyItemTypeEnum order, so the icon array must match it.
		GameObject icon = collectionIcons[(int)type];
		icon.transform.localScale = Vector3.one * 1.3f;
		TweenScale.Begin(icon, 0.2f, Vector3.one);
		UpdateInfo();
	}

	public void ShowOrHideBossHp(bool isShow) {
		bossHp.gameObject.SetActive(isShow);
	}

	public void ChangeBossHp() {
		bossHp.ChangeBossHp();
	}

	//CountDown 倒数3秒后继续游戏
	public void StartCountDown() {
		countDown.gameObject.SetActive(true);
	}

	/// <summary>
	/// 道具的持续时间：进度条跟着同名技能走完（暂停时不走），技能结束就隐藏
	/// </summary>
	public IEnumerator UpdateLife(string lifeItemName) {
		UISprite lifeSprite = null;
		foreach (UISprite sprite in lifeSprites) {
			if (sprite.gameObject.name == lifeItemName) {
				lifeSprite = sprite;
			}
		}
		if (lifeSprite == null) {
			yield break;
		}
		//技能在这之后才放出来
		yield return null;
		GameBaseSkill skill;
		// The bar name is parsed case-insensitively as a SkillTypeEnum, so "shield" maps to
		// Shield. A name that is not a member throws here.
		SkillTypeEnum type = (SkillTypeEnum)Enum.Parse(typeof(SkillTypeEnum), lifeItemName, true);
		if (!PlayerSession.getInstance().skillController.skillDic.TryGetValue(type, out skill) || skill == null) {
			yield break;
		}
		lifeSprite.gameObject.SetActive(true);
		float usedTime = 0;
		// The loop ends when the skill stops persisting or the elapsed time reaches persistTime.
		// Paused frames add no time.
		while (skill.persistLife && usedTime < skill.persistTime) {
			if (GamePlay.main.gameStatus != GameStatusEnum.Pause) {
				usedTime += Time.deltaTime;
			}
			// Fill runs from 1 down to 0. For example, 3 s into a 10 s skill it is 0.7.
			lifeSprite.fillAmount = 1 - usedTime / skill.persistTime;
			yield return null;
		}
		lifeSprite.gameObject.SetActive(false);
	}
}
