/*
 * When the hero enters, this ox collision stops npc's run and disables npc's CharacterController.
 * It sends moveTest to a point raised above npc and offset by the hero's lane, switches its own
 * box collider off, plays the obstruct sound and hurts the hero by one unless isRabbit is set.
 * OnEnable moves the trigger back to its parent's origin and turns the collider on again, so a
 * pooled object can react once per activation.
 */
using UnityEngine;

public class OxTrigger :MonoBehaviour {
	public OxController npc;
	public MoveTest moveTest;

    private CharacterController npcController;

	public bool isRabbit = false;
    public BoxCollider boxCollider;

    /// <summary>
    /// Fetched in Awake because Unity runs OnEnable right after Awake on first activation, and
    /// OnEnable needs the collider already assigned.
    /// </summary>
    private void Awake()
    {
        boxCollider = GetComponent<BoxCollider>();
    }

    void Start () {
		if (npc != null) {
            // Cached only when npc is assigned; OnTriggerEnter checks npc again before touching
            // this controller.
            npcController = npc.gameObject.GetComponent<CharacterController>();
		}
	}

    private void OnEnable()
    {
        gameObject.transform.localPosition = Vector3.zero;
        boxCollider.enabled = true;
    }

    void OnTriggerEnter (Collider other)
	{
		if (other.tag.Equals (GameTagEnum.HERO.ToString ())) {
			if (npc != null) {
				npc.StopRun ();
                npcController.enabled = false;
			}
			Vector3 pos = this.GetPosition ();
			moveTest.targetPoint = pos;
			moveTest.isMove = true;
            // Turning the collider off blocks repeat hits until OnEnable switches it back on.
            boxCollider.enabled = false;
            MusicManager.GetInstance ().PlayObstructs ();
			if (!isRabbit) {
				if (GetSkillStute ()) {
					
				}
				PlayerSession.getInstance ().heroController.OnHeroWithHurt (1);
			} else {
				
			}
		}
	}

	bool GetSkillStute(){
		if (PlayerSession.getInstance ().heroController.shieldSkillStatus == SkillStatus.SkillActive ||
			PlayerSession.getInstance ().heroController.paperAirplaneSkillStatus == SkillStatus.SkillActive ||
			PlayerSession.getInstance ().heroController.woNiuStatus == SkillStatus.SkillActive) {
			return true;
		}
		return false;
	}


	/// <summary>
	/// Uses the same offset table as the idle ox: +30 on y, and ±5 on x when facing Forward or
	/// Back, or on z when facing Right or Left. Back and Left take the mirrored sign. Example:
	/// facing Right in the Right lane, npc at (10,0,0) gives (10,30,5). It reads npc directly, so
	/// npc must be assigned.
	/// </summary>
	Vector3 GetPosition(){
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
