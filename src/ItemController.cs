/*
 * Creates, tracks and retires pooled pickups and boss items on the road. Each Create method takes
 * a configured ItemModel and gets an ItemSpawn from GameAssetPool. It then positions the spawn,
 * tags it with parent and sub ids and adds it to itemList. The Destroy methods select list entries
 * by those tags and hand them to DelayDestroy, and carrier objects from CreateWoNiu go through
 * zaiJuList the same way. Awake registers the instance in PlayerSession, which is how other
 * controllers reach it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ItemController : MonoBehaviour {
	public Transform itemParent;
	public Transform bossItemParent;
	public List<ItemSpawn> itemList;
	public List<ZaiJuRoot> zaiJuList;
	public Vector3 heroByWingPoint;
	private float removeZoneSize = 9f;
	private int lastRandomNumber = -1;
	
	void Awake(){
		PlayerSession.getInstance ().itemController = this; //加入引用
	}
	// Use this for initialization
	void Start () {
		// Start replaces itemList with an empty list, so entries set in the Inspector are
		// discarded and any item added before Start runs is lost.
		itemList = new List<ItemSpawn> ();
	}
	
	
	public void CreateWoNiu(ItemModel item,Transform parent,float lifeTime){
		ZaiJuRoot zaiJu=GameAssetPool.GetInstance().GetZaiJu(item);
		zaiJu.gameObject.transform.parent=parent;
		zaiJu.gameObject.transform.localPosition=Vector3.zero;
		zaiJu.setId(GameAssetPool.WoNiuSkillId);
		zaiJu.setLifeTime (lifeTime);
		zaiJu.gameObject.SetActive (true);
		zaiJuList.Add(zaiJu);
	}
	
	
	public void DestroyZaiJu(int id){
		for(int i=0;i<zaiJuList.Count;i++){
			if(zaiJuList[i].getId()==id){
				StartCoroutine(DelayDestroyZaiJu(zaiJuList[i]));
			}
		}
	}

	public void CreateItemOnSpawn(ItemModel item)
	{	
		// If the pool lookup or a setter fails, the error is logged with the item id and
		// swallowed, so one bad item does not stop the caller's batch.
		try{
			ItemSpawn spawn = GameAssetPool.GetInstance ().GetItemSpawnById (itemParent, item);
			spawn.gameObject.transform.localPosition = item.getPosition ();
			spawn.gameObject.transform.rotation = item.getRotation ();
			spawn.gameObject.transform.parent = itemParent;
			// Parent id and sub id are the keys that the boss and wing removals and
			// DestroyItemsByMapId match on.
			spawn.setParentId (item.getParentId ());
			spawn.setParentSubId (item.getParentSubId ());
			spawn.setItemPosition(item.getItemPosition());
			spawn.setMyActive(true);
			itemList.Add (spawn);
		}catch (Exception e) {
			Debug.Log(e.StackTrace);
			Debug.Log("item->"+item.id);
		}
	}
	
	public void CreateWingItems(Vector3 heroPosition)
	{
		//元宝
		heroByWingPoint=heroPosition;
		// The item is placed 14 units up and 35 ahead of the hero, so a hero at z 100 gives (0,
		// 14, 135). The WingSkillId parent id lets DestroyItemsByWingId clear it.
		Vector3 pos=new Vector3(0,14,heroPosition.z+35);
		ItemModel item = ConfigContext.GetInstance ().GetItemById (GameAssetPool.WingItemId);
		item.setPosition (pos);
		item.setParentId (GameAssetPool.WingSkillId);
		item.setRotation (Quaternion.identity);
		CreateItemOnSpawn (item);
	}
	
	public void CreateBossPrizeItems(Vector3 heroPosition)
	{
		//评价宝箱
		Vector3 pos=new Vector3(0,0,heroPosition.z+25);
		ItemModel item = ConfigContext.GetInstance ().GetItemById (GameAssetPool.BossWarPrizeId);
		item.setPosition (pos);
		item.setParentId (GameAssetPool.BossWarPrizeId);
		item.setRotation (Quaternion.identity);
		CreateItemOnSpawn (item);
		//洗尘器
		int index = UnityEngine.Random.Range (0, 3);
		switch (index) {
		case 0:
			pos=new Vector3(0,0,heroPosition.z+20);
			break;
		case 1:
			pos=new Vector3(1.65f,0,heroPosition.z+20);
			break;
		case 2:
			pos=new Vector3(-1.65f,0,heroPosition.z+20);
			break;
		}
		ItemModel consumable = ConfigContext.GetInstance ().GetItemById (GameAssetPool.XiChenQiId);
		consumable.setPosition (pos);
		// Both prize items share BossWarPrizeId as their parent id, so one
		// DestroyItemsByBossId(BossWarPrizeId) call removes them together.
		consumable.setParentId (GameAssetPool.BossWarPrizeId);
		consumable.setRotation (Quaternion.identity);
		CreateItemOnSpawn (consumable);
	}
	
	public void CreateBossWarFaSheQiItems(Vector3 heroPosition)
	{
		Vector3 pos=new Vector3(0,0,heroPosition.z+10);
		ItemModel item = ConfigContext.GetInstance ().GetItemById (GameAssetPool.FaSheQiOnRoadId);
		item.setPosition (pos);
		item.setParentId (GameAssetPool.BossWarPrizeId);
		item.setRotation (Quaternion.identity);
		CreateItemOnSpawn (item);
	}
	
	public void CreateItemByBoss(ItemModel item, bool isLightingSkill){
		try{
			ItemSpawn spawn=GameAssetPool.GetInstance().GetItemSpawnById(itemParent,item);
			spawn.setMyActive(true);
			spawn.gameObject.transform.localPosition = item.getPosition();
			spawn.gameObject.transform.rotation = item.getRotation();
			// Parent id and sub id are both the current boss id, so DestroyItemsByBossId or
			// DestroyItemsByMapId called with that id will clear the item.
			spawn.setParentId(PlayerSession.getInstance().heroController.bossId);
			spawn.setParentSubId (PlayerSession.getInstance ().heroController.bossId);
			itemList.Add(spawn);
			if(!isLightingSkill){
				StartCoroutine("BossWarItemMove",spawn);
			}
		}catch (Exception e) {
			Debug.Log(e.StackTrace);
			Debug.Log("item->"+item.id);
		}
	}
	
	/// <summary>
	/// Drops an item from height 18 to 0 in about 25 frames. time grows by a fixed 0.02 per frame,
	/// not by real time, and each Lerp starts from the current height, so the fall slows as it
	/// nears the ground. The loop stops early once the item is within 0.1 of the ground, then plays
	/// the landing effect and sound.
	/// </summary>
	IEnumerator BossWarItemMove(ItemSpawn comp)
	{
		float time = 0f;
		float spentTime = 0.5f;
		float targetHeight=0;
		comp.gameObject.transform.localPosition=new Vector3(comp.gameObject.transform.localPosition.x,18,comp.gameObject.transform.localPosition.z);
		while (time < spentTime) {
			comp.gameObject.transform.localPosition = new Vector3 (comp.gameObject.transform.localPosition.x, Mathf.Lerp (comp.gameObject.transform.localPosition.y, targetHeight, time / spentTime), comp.gameObject.transform.localPosition.z);
			time += 0.02f;
			if(Vector3.Distance(new Vector3(0,comp.gameObject.transform.localPosition.y,0),new Vector3(0,targetHeight,0))<0.1){
				break;
			}
			yield return null;
		}
		comp.PlayDownItemEffect();
		PlayBossWarDownItemVoice();
	}

	void PlayBossWarDownItemVoice()
	{
		int effetId=14039;
		AudioClip effectAudio =  GameAssetPool.GetInstance().GetAudioClip(effetId);
		MusicManager.GetInstance().PlayMyAudioAtPoint(effectAudio);
	}
	
	/*通过boss来创建闪电*/
	public void CreateLightingByBoss(ItemModel item){
		try{
			ItemSpawn spawn=GameAssetPool.GetInstance().GetItemSpawnById(itemParent,item);
			spawn.gameObject.transform.position = GetRandomLightingPosition();
			spawn.gameObject.transform.rotation = Quaternion.identity;
			spawn.gameObject.transform.parent=bossItemParent;
			spawn.setParentId(PlayerSession.getInstance().heroController.bossId);
			spawn.setParentSubId(PlayerSession.getInstance().heroController.bossId);
			spawn.GetComponent<LightingMove>().SetBoomPosition(item.getPosition());
			spawn.setMyActive(true);
			itemList.Add(spawn);
		}catch (Exception e) {
			Debug.Log(e.StackTrace);
			Debug.Log("item->"+item.id);
		}
	}
	
	/// <summary>
	/// Rerolls until the lane differs from the previous strike, so two bolts in a row never share a
	/// lane. lastRandomNumber starts at -1, so the first roll is always accepted. Lanes 0, 1 and 2
	/// map to x -1.65, 0 and 1.65, placed 10 units ahead of the hero.
	/// </summary>
	Vector3 GetRandomLightingPosition(){
		bool isRandom = true;
		while (isRandom) {
			int randomNumber = UnityEngine.Random.Range (0, 3);
			if (lastRandomNumber != randomNumber) {
				isRandom = false;
				lastRandomNumber = randomNumber;
			}
		}
		Vector3 randomPosition = Vector3.zero;
		switch (lastRandomNumber) {
		case 0:
			randomPosition=new Vector3(-1.65f,0,PlayerSession.getInstance().heroController.gameObject.transform.position.z+10);
			break;
		case 1:
			randomPosition=new Vector3(0,0,PlayerSession.getInstance().heroController.gameObject.transform.position.z+10);
			break;
		case 2:
			randomPosition=new Vector3(1.65f,0,PlayerSession.getInstance().heroController.gameObject.transform.position.z+10);
			break;
		}
		return randomPosition;
	}
	
	/// <summary>
	/// Matches on sub id, unlike the boss and wing removals, which match on parent id.
	/// </summary>
	public void DestroyItemsByMapId(int mapId){
		for (int i = 0; i < itemList.Count; i++) {
			ItemSpawn item = itemList[i];
			if (item.getParentSubId () == mapId) {
				StartCoroutine(DelayDestroy(item));
			}
		}
	}
	
	public void DestroyItemsByBossId(int bossId){
		for (int i = 0; i < itemList.Count; i++) {
			ItemSpawn item = itemList[i];
			if (item.getParentId () == bossId) {
				StartCoroutine(DelayDestroy(item));
			}
		}
	}
	
	public void DestroyItemsById(int id){
		for (int i = 0; i < itemList.Count; i++) {
			if (itemList[i].id == id) {
				StartCoroutine(DelayDestroy(itemList[i]));
			}
		}
	}
	
	public void DestroyAllItems(){
		for (int i = 0; i < itemList.Count; i++) {
			if(itemList[i].id!=GameAssetPool.ActivityZhongDian){
				StartCoroutine(DelayDestroy(itemList[i]));
			}
		}
	}
	
	public void DestroyItemsByWingId(int wingSkillId){
		for (int i = 0; i < itemList.Count; i++) {
			ItemSpawn item = itemList[i];
			if (item.getParentId () == wingSkillId) {
				StartCoroutine(DelayDestroy(item));
			}
		}
	}
	
	/// <summary>
	/// Removal waits one frame so that the for and foreach loops calling this are no longer walking
	/// itemList when it shrinks. A foreach over a List that changes during enumeration would throw.
	/// </summary>
	IEnumerator DelayDestroy(ItemSpawn item){
		yield return null;
		itemList.Remove(item);
		item.setMyActive(false);
	}
	
	IEnumerator DelayDestroyZaiJu(ZaiJuRoot zaiJu){
		yield return null;
		zaiJuList.Remove(zaiJu);
		zaiJu.gameObject.SetActive(false);
	}

	public void RemoveItemByRelivePoint(Transform relivePoint){
		Vector3 relivePosition=relivePoint.position;
		foreach(ItemSpawn item in itemList){
			Vector3 result=item.gameObject.transform.position - relivePosition;
			float magnitude = result.magnitude;
			// Clears every item within 9 world units of the revive point, measured as a 3D
			// distance.
			if(magnitude < removeZoneSize){
				StartCoroutine(DelayDestroy(item));
			}
		}
	}
	
	public void ChangeItemsColliderActive(bool active){
		StartCoroutine (SetItemsColliderActive (active));
	}
	
	IEnumerator SetItemsColliderActive(bool active){
		yield return null;
	}
	
	public void ChangeItemsColliderSize(bool active){
	}
	
	IEnumerator SetItemsColliderSize(bool active){
		for (int i = 0; i<itemList.Count; i++) {
			if(itemList[i].getItemType()==ItemTypeEnum.GoldCoin && itemList[i].gameObject.activeSelf){
				itemList[i].setGoldCoinsCollider(active);
			}
			yield return null;
		}
	}
	
	public void ChangeGoldCoinHeight(bool active){
		StartCoroutine (SetGoldCoinHeight (active));
	}
	
	/// <summary>
	/// Handles one list entry per frame, so the work spreads over as many frames as itemList has
	/// entries.
	/// </summary>
	IEnumerator SetGoldCoinHeight(bool active){
		for (int i = 0; i<itemList.Count; i++) {
			if(itemList[i].getItemType()==ItemTypeEnum.MixObstruct){
				itemList[i].setGoldCoinHeight(active);
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Ends the paper-airplane state. It switches off the hero's airplane collider and skill,
	/// switches the map tile colliders back on and moves the camera forward.
	/// </summary>
	public void ZhaFeiZhangAiWu(){
		PlayerSession.getInstance ().heroController.ChangeHeroPaperAirplaneCollider (false);
		PlayerSession.getInstance ().heroController.setPaperAirplaneSkill (false);
		PlayerSession.getInstance ().mapController.ChangeTilesCollider (true);
		PlayerSession.getInstance ().itemController.ChangeItemsColliderActive (false);
		CameraController.Instance.cameraPoint.PaperAirplaneCameraMoveForward ();
	}
}
