/*
 * Shows pop-up number effects for scoring events and credits their values to PlayerSession.
 * PlayAnimator picks a bonus model for the event type. It adds the scaled amount to the score in
 * normal play, or the raw amount to activity gold coins, then shows the matching popup on its own.
 * Other scripts reach the component through a static reference set in Awake, and Update also
 * changes Time.timeScale on keys 1 and 2.
 */
using UnityEngine;

public class TiaoZi : MonoBehaviour
{
	public GameObject tiaozi_JinBi;
	public GameObject tiaozi_JinXiang;
	public GameObject tiaozi_YinXiang;
	public GameObject tiaozi_Boss;
	public GameObject tiaozi_Speed;
	public TiaoZiPetplus plus_jinbi;
	public TiaoZiPetplus plus_jinxiang;
	public TiaoZiPetplus plus_yinxaing;

	private static TiaoZi instance=null;
	public static TiaoZi GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		instance=this;
	}
	void Update()
	{
		// Each press of 2 adds 0.1 to Time.timeScale, and each press of 1 subtracts 0.1.
		if(Input.GetKeyDown(KeyCode.Alpha2)){
			Time.timeScale+=0.1f;
		}
		if(Input.GetKeyDown(KeyCode.Alpha1)){
			Time.timeScale-=0.1f;
		}
	}
	public void PlayAnimator(TiaoZiType type,string title,int num)
	{
		// Only num >= 0 credits anything. A negative num shows the speed popup when the type is
		// speed and no activity is running; otherwise it does nothing.
		if(num>=0)
		{
			PlusModel model;
			CaculatePlusModel.GetInstance().CaculateProperPlusModelForTiaoziType(type,out model);
			// NowActivityId 0 means normal play, where the score gets model.DoPlus(num). During an
			// activity the unscaled num goes to PlayActivityGoldCoins.
			if(PlayerSession.getInstance().NowActivityId ==0)
				PlayerSession.getInstance().setBiaoXianFen(model.DoPlus(num));
			else
				PlayerSession.getInstance().PlayActivityGoldCoins += num;

			if(type==TiaoZiType.boss){
				
				tiaozi_JinBi.SetActive(false);
				tiaozi_JinXiang.SetActive(false);
				tiaozi_YinXiang.SetActive(false);
				tiaozi_Speed.SetActive(false);

				// Turning the popup off before turning it on re-enables it from scratch, even when
				// it is already showing.
				tiaozi_Boss.SetActive(false);
				tiaozi_Boss.SetActive(true);
			}
			if(type==TiaoZiType.jinXiang){

				// The bonus badge is hidden first. It is shown again only when the model differs
				// from defaultPlus, with its value drawn by UpdatePlusSprite.
				plus_jinxiang.gameObject.SetActive(false);
				
				tiaozi_JinBi.SetActive(false);
				tiaozi_Boss.SetActive(false);
				tiaozi_YinXiang.SetActive(false);
				tiaozi_Speed.SetActive(false);

				tiaozi_JinXiang.SetActive(false);
				tiaozi_JinXiang.SetActive(true);

				if(model!=PlusModel.defaultPlus)
				{
					plus_jinxiang.UpdatePlusSprite(model.GetPlusValue());
					plus_jinxiang.gameObject.SetActive(true);
				}
			}
			if(type==TiaoZiType.jinBi){
				
				plus_jinbi.gameObject.SetActive(false);

				tiaozi_Boss.SetActive(false);
				tiaozi_JinXiang.SetActive(false);
				tiaozi_YinXiang.SetActive(false);
				tiaozi_Speed.SetActive(false);

				tiaozi_JinBi.SetActive(false);
				tiaozi_JinBi.SetActive(true);

				if(model!=PlusModel.defaultPlus)
				{
					plus_jinbi.UpdatePlusSprite(model.GetPlusValue());
					plus_jinbi.gameObject.SetActive(true);
				}
			}
			if(type==TiaoZiType.yinXiang){
				
				plus_yinxaing.gameObject.SetActive(false);

				tiaozi_Boss.SetActive(false);
				tiaozi_JinXiang.SetActive(false);
				tiaozi_Speed.SetActive(false);
				tiaozi_JinBi.SetActive(false);

				tiaozi_YinXiang.SetActive(false);
				tiaozi_YinXiang.SetActive(true);

				if(model!=PlusModel.defaultPlus)
				{
					plus_yinxaing.UpdatePlusSprite(model.GetPlusValue());
					plus_yinxaing.gameObject.SetActive(true);
				}
			}
		}
		else if(PlayerSession.getInstance().NowActivityId ==0 && type==TiaoZiType.speed){
			
			tiaozi_Boss.SetActive(false);
			tiaozi_JinXiang.SetActive(false);
			tiaozi_YinXiang.SetActive(false);
			tiaozi_JinBi.SetActive(false);
			
			tiaozi_Speed.SetActive(false);
			tiaozi_Speed.SetActive(true);
		}
	}
}
