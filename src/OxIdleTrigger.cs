/*
 * When the hero enters this trigger, it sends moveTest to a point raised above npc, plays the
 * obstruct sound and, unless isRabbit is set, hurts the hero by one. The target point depends on
 * the hero's world direction and lane. It is lifted 30 on y and shifted 5 along whichever
 * horizontal axis is sideways to that direction.
 */
using UnityEngine;


public class OxIdleTrigger:MonoBehaviour {
	public MoveTest moveTest;
	public Transform npc;

	public bool isRabbit = false;


	void OnTriggerEnter (Collider other)
	{
		// The tag is compared as a plain string against the enum's name, so the collider's tag
		// must equal HERO's ToString exactly.
		if (other.tag.Equals (GameTagEnum.HERO.ToString ())) {
			Vector3 pos = this.GetPosition ();
			moveTest.targetPoint = pos;
			moveTest.isMove = true;
			MusicManager.GetInstance ().PlayObstructs ();
			if (!isRabbit) {
				if (GetSkillStute ()) {

				}
				PlayerSession.getInstance ().heroController.OnHeroWithHurt (1);
			} else {
				
			}
		}
	}

	/// <summary>
	/// True when the hero controller reports any of the shield, paper airplane or woNiu skills as
	/// SkillActive.
	/// </summary>
	private bool GetSkillStute(){
		if (PlayerSession.getInstance ().heroController.shieldSkillStatus == SkillStatus.SkillActive ||
			PlayerSession.getInstance ().heroController.paperAirplaneSkillStatus == SkillStatus.SkillActive ||
			PlayerSession.getInstance ().heroController.woNiuStatus == SkillStatus.SkillActive) {
			return true;
		}
		return false;
	}


	/// <summary>
	/// Starts from npc's localPosition, so the result is in npc's parent space. Example: facing
	/// Forward in the Left lane, (0,0,100) becomes (-5,30,100). Back and Left mirror the signs used
	/// for Forward and Right. A lane other than Left or Right gets only the rise of 30. A direction
	/// outside the four cases leaves the position unchanged.
	/// </summary>
	private Vector3 GetPosition(){
		Vector3 pos = npc.gameObject.transform.localPosition;
		switch (PlayerSession.getInstance ().heroMoveController.getHeroWorldDirection ()) {
		case HeroWorldDirection.Forward:
			pos.y = pos.y + 30;
			switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition()) {
			case HeroOnRoadPosition.Left:
				pos.x = pos.x - 5f;
				break;
			case HeroOnRoadPosition.Right:
				pos.x = pos.x + 5f;
				break;
			}
			break;
		
		case HeroWorldDirection.Right:
			pos.y = pos.y + 30;
			switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition()) {
			case HeroOnRoadPosition.Left:
				pos.z = pos.z - 5f;
				break;
			case HeroOnRoadPosition.Right:
				pos.z = pos.z + 5f;
				break;
			}
			break;

		case HeroWorldDirection.Back:
			pos.y = pos.y + 30;
			switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition()) {
			case HeroOnRoadPosition.Left:
				pos.x = pos.x + 5f;
				break;
			case HeroOnRoadPosition.Right:
				pos.x = pos.x - 5f;
				break;
			}
		break;

		case HeroWorldDirection.Left:
			pos.y = pos.y + 30;
			switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition()) {
			case HeroOnRoadPosition.Left:
				pos.z = pos.z + 5f;
				break;
			case HeroOnRoadPosition.Right:
				pos.z = pos.z - 5f;
				break;
			}
			break;
		}
		return pos;
	}

}
