/*
 * Obstacle that hurts the hero on contact. If the shield, paper airplane or woNiu skill is active,
 * it also sends itself flying with iTween.
 */
using UnityEngine;

public class ObstructsRoot : ItemSpawn {
	
	Transform _transform;
	
	public ObstructPassType passType=ObstructPassType.Normal;
	
	private Vector3 oldPoisition=Vector3.zero;

	public AudioTypeEnum audioType=AudioTypeEnum.Iron;
	void Awake () {
		_transform=transform;
	}
	
	
	void Start () {
	
	}
	
	/// <summary>
	/// A Down obstacle hurts the hero only when the hero is not in the DOWN status. Every other
	/// passType hurts on every hero contact.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag (HeroController.HERO)) {
			oldPoisition=_transform.position;
			if(passType!=ObstructPassType.Down)
			{
				PlayObstructsVoice();
                PlayerSession.getInstance().heroController.OnHeroWithHurt(1);
				if(GetSkillStute())
				{
					Vector3 position=GetPosition();
					// Moves to the target over 10 seconds and then calls OnFinish on this object.
					iTween.MoveTo(gameObject,iTween.Hash("position",position,"oncomplete","OnFinish","time",10f,"oncompletetarget",gameObject));
				}
			}
			else
			if(GamePlay.main.getHeroStarus()!=HeroStatus.DOWN)
			{
				PlayObstructsVoice();
                PlayerSession.getInstance().heroController.OnHeroWithHurt(1);
				if(GetSkillStute())
				{
					Vector3 position=GetPosition();
					iTween.MoveTo(gameObject,iTween.Hash("position",position,"oncomplete","OnFinish","time",10f,"oncompletetarget",gameObject));
				}
			}
		}
	}

	private void PlayObstructsVoice()
	{
		int obstructsId=(int)audioType;
		AudioClip clip=GameAssetPool.GetInstance().GetAudioClip(obstructsId);
		MusicManager.GetInstance().PlayAudio(clip);
	}
	
	
	void OnFinish()
	{
		gameObject.transform.localPosition=oldPoisition;
        
	}
	
	

	/// <summary>
	/// Returns true while any one of the shield, paper airplane or woNiu skills is active.
	/// </summary>
	private bool GetSkillStute()
	{
        if (PlayerSession.getInstance().heroController.shieldSkillStatus == SkillStatus.SkillActive || PlayerSession.getInstance().heroController.paperAirplaneSkillStatus == SkillStatus.SkillActive || PlayerSession.getInstance().heroController.woNiuStatus == SkillStatus.SkillActive)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Offsets the local position according to the hero's world direction. It goes 40 ahead for
	/// Forward and 80 for the other directions, always 10 up, and 30 to one side.
	/// </summary>
	private Vector3 GetPosition()
	{
		Vector3 position=_transform.localPosition;
		// random is an integer from 0 to 9. Values 0 to 5 give the negative side, so that side
		// comes up 6 times in 10.
		int random=Random.Range(0,10);
		switch (PlayerSession.getInstance().heroMoveController.getHeroWorldDirection())
		{
		case HeroWorldDirection.Forward:
			position.z=position.z+40;
			position.y=position.y+10;
			if(random<=5)
			{
				position.x=position.x-30;
			}else
			{
				position.x=position.x+30;
			}
			break;
		case HeroWorldDirection.Right:
			position.x=position.x+80;
			position.y=position.y+10;
			if(random<=5)
			{
				position.z=position.z-30;
			}else
			{
				position.z=position.z+30;
			}
			break;
		case HeroWorldDirection.Back:
			position.z=position.z-80;
			position.y=position.y+10;
			if(random<=5)
			{
				position.x=position.x-30;
			}else
			{
				position.x=position.x+30;
			}
			break;
		case HeroWorldDirection.Left:	
			position.x=position.x-80;
			position.y=position.y+10;
			if(random<=5)
			{
				position.z=position.z-30;
			}else
			{
				position.z=position.z+30;
			}
			break;
		default:
			break;
		}
		return position;
	}
	

	
}
