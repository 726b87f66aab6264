/*
 * Offers the player a free revive and shows how many remain each time the panel is enabled. A
 * click releases the relive skill, resets the hero's movement, starts a new countdown and hides
 * the panel. Whenever PopViewGamePlayControl raises CountDownHandler, the hero is set alive, given
 * the shield skill and made to run.
 */
using UnityEngine;
using System.Collections;

public class FreeRebornPanel : MonoBehaviour {
	
	public GameObject FreeRebornBtn;
	public UILabel FreeRebornRecourseCount;
	
	private void Start()
	{
		UIEventListener.Get(this.FreeRebornBtn).onClick = this.ClickFreeReborn;
		// Subscribed once in Start, so afterRelive runs on each CountDownHandler raise while this
		// subscription stands.
		PopViewGamePlayControl.getInstance().CountDownHandler += afterNewCountDown;
	}
	
	private void OnEnable()
	{
		this.FreeRebornRecourseCount.text = PlayerSession.getInstance().FreeRebornRecourse+"次";
	}
	
	private void ClickFreeReborn(GameObject go)
	{
		HTLController.main.CanelWalkHTL();
		// StartCoroutine runs ReadyRelive up to its single yield before returning, so all its
		// steps finish even though the next line deactivates this object.
		StartCoroutine(ReadyRelive());
		gameObject.SetActive(false);
		MusicManager.GetInstance().OpenAllAudioSource();
	}
	
	IEnumerator ReadyRelive()
	{
		PlayerSession.getInstance().heroController.ReleaseSkill(GameAssetPool.ReliveSkillId);
		PlayerSession.getInstance().heroController.DistroyBossItem();
		PlayerSession.getInstance().heroMoveController.RestartGamePlay();
		PlayerSession.getInstance().heroMoveController.Reset();
		PopViewGamePlayControl.getInstance().StartNewCountDown(false);
		yield return null;
	}

	private void afterNewCountDown(bool nullfag)
	{
		afterRelive();
	}
	
	void afterRelive()
	{
	    PlayerSession.getInstance().heroController.heroLiveStatus = HeroLiveStatus.Live;
        PlayerSession.getInstance().heroController.ReleaseSkill(GameAssetPool.ShieldSkillId);
		GamePlay.main.PlayHeroRun();
	}
}
