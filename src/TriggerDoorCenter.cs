/*
 * Runs once per enable when the hero reaches a tile's center door while the game is not over.
 * Unless the activity is finished, it starts three coroutines a frame apart: AddTile extends the
 * map during activities, ChangeHeroSpeed applies the tile's speed and animation rate, and
 * SubDistanceAchieve adds the tile's distance to the session for dialogue, achievements and daily
 * quests. Boss tiles also load the boss model and start the boss encounter here, and a boss prize
 * tile clears items for the prize id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerDoorCenter : MonoBehaviour {
    /// <summary>
    /// Source of the speed, distance and boss data. ChangeHeroSpeed checks it for null, while
    /// TriggerAction's prize check and SubDistanceAchieve read it directly.
    /// </summary>
    public MapTile mapTile;

    /// <summary>
    /// Latch shared by the enter and stay callbacks so that TriggerAction starts once; OnDisable
    /// clears it for reuse.
    /// </summary>
    private bool isTrigger = false;

    private void Start()
    {
        // Puts the trigger at local z 10 within its parent, keeping x and y.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 10);
    }

	void OnTriggerEnter (Collider other) {
        if(other.CompareTag(HeroController.HERO)&& GamePlay.main.gameStatus != GameStatusEnum.GameOver&&!isTrigger)
        {
            
            isTrigger = true;
            StartCoroutine("TriggerAction");
        }
	}

    /// <summary>
    /// Catches a hero who is already inside the volume while isTrigger is still false.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag(HeroController.HERO) && GamePlay.main.gameStatus != GameStatusEnum.GameOver && !isTrigger)
        {
            isTrigger = true;
            StartCoroutine("TriggerAction");
        }
    }

    IEnumerator TriggerAction()
    {
        if(!PlayerSession.getInstance().IsFinishActivity)
        {
            // Each yield pushes the next coroutine's start to a later frame, and each of those
            // coroutines also yields once before doing its work.
            yield return null;
            StartCoroutine("AddTile");
            yield return null;
            StartCoroutine("ChangeHeroSpeed");
            yield return null;
            StartCoroutine("SubDistanceAchieve");

            // A boss war id of 0 skips loading a model; a model whose own id is 0 leaves
            // heroController.bossId unchanged.
            if (mapTile != null && mapTile.getBossWar() == BossWarEnum.BossWar)
            {
                if (mapTile.getBossWarId() != 0)
                {
                	BossModel model = ConfigContext.GetInstance().GetBossById(mapTile.getBossWarId());
                	PlayerSession.getInstance().heroController.setBossModel(model);
                	if(model.getBossId()!=0)
                	{
                		PlayerSession.getInstance().heroController.bossId = model.getBossId();
                	}
                }
                // Gives TriggerBoss this trigger's world position, the same call TriggerBoss.cs
                // makes.
                PlayerSession.getInstance().heroController.TriggerBoss(this.transform.position);
                PlayerSession.getInstance().heroMoveController.StopHorizontalMove(false);
            }
            //这里进行获取boss宝箱的操作
            if (mapTile.getBossWarPrize())
            {
                PlayerSession.getInstance().itemController.DestroyItemsByBossId(GameAssetPool.BossWarPrizeId);
            }
        }
    }

   

    /// <summary>
    /// Works only in normal play (NowActivityId 0). Example: with ShowDistance 500 and PlayDistance
    /// rising from 480 to 520, the dialogue shows and ShowDistance becomes 1000; the second check
    /// then fails because 520 is not above 1000. Crossing 1000 later shows the dialogue again and
    /// moves the threshold to 2000.
    /// </summary>
    IEnumerator SubDistanceAchieve()
    {
        yield return null;
        if(PlayerSession.getInstance().NowActivityId==0)
        {
            PlayerSession.getInstance().PlayDistance += mapTile.getDistance();
            if(PlayerSession.getInstance().PlayDistance>PlayerSession.getInstance().ShowDistance&&PlayerSession.getInstance().ShowDistance==500)
            {
                GamePlayPanelController.getInstance().ShowDialogueText(32008);
                PlayerSession.getInstance().ShowDistance = 1000;
            }

            if (PlayerSession.getInstance().PlayDistance > PlayerSession.getInstance().ShowDistance)
            {
                GamePlayPanelController.getInstance().ShowDialogueText(32008);
                PlayerSession.getInstance().ShowDistance += 1000;
            }
        	
			PlayerSession.getInstance ().DistanceAchieveIndex += mapTile.getDistance ();
			// Accumulates the distance of each tile. Reaching 500 resets the count to 0 and
			// reports a fixed 500 to achievements and to both daily quest types. Example: 480 + 40
			// = 520 reports 500, and the extra 20 is not carried over.
			if (PlayerSession.getInstance().DistanceAchieveIndex >= 500) {
				PlayerSession.getInstance().DistanceAchieveIndex = 0;
				AchievementController.getInstance().ChangeTotalRunDistanceAchieve(500);
				DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.AccumulateType,DailyQuestType.AccumulateType_Distance,500);
				DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.OnceType,DailyQuestType.OnceType_Distance,500);
			}
        }
    }
    IEnumerator AddTile()
    {
        yield return null;
        // Only during activities (NowActivityId non-zero) does the door ask mapController for a
        // Default-direction tile.
        if(PlayerSession.getInstance().NowActivityId!=0)
        {
            PlayerSession.getInstance().mapController.UpdateTile(RoadDirectionTypeEnum.Default);
        }
    }
    IEnumerator ChangeHeroSpeed()
    {
        yield return null;
        if (mapTile != null)
        {
            // Speed and sort type change only when paper airplane, wing and woNiu are all
            // inactive; otherwise the current values are left as they are.
            if (PlayerSession.getInstance().heroController.paperAirplaneSkillStatus == SkillStatus.SkillInActive
                && PlayerSession.getInstance().heroController.wingSkillStatus == SkillStatus.SkillInActive && PlayerSession.getInstance().heroController.woNiuStatus == SkillStatus.SkillInActive)
            {
                GamePlay.main.currenTileSortType = mapTile.getTileSortType();
                PlayerSession.getInstance().heroMoveController.setMoveSpeed(mapTile.getHeroSpeed());
                // Animator speed follows the integer part of the tile speed. 15 gives 1.0, and
                // each step adds 0.1 up to 1.5 at 20. Speeds 21 to 27 stay at 1.5, and any other
                // value falls back to 1.0. Example: 17.8 truncates to 17, giving 1.2.
                switch ((int)mapTile.getHeroSpeed())
                {
                    case 15:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.0f);
                        break;
                    case 16:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.1f);
                        break;
                    case 17:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.2f);
                        break;
                    case 18:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.3f);
                        break;
                    case 19:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.4f);
                        break;
                    case 20:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    case 21:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    case 22:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    case 23:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    case 24:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    case 25:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    case 26:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    case 27:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.5f);
                        break;
                    default:
                        PlayerSession.getInstance().heroMoveController.setAnimatorSpeed(1.0f);
                        break;
                }
            }
        }
        else {
            Debug.Log("error mapTile");
        }
    }

    void OnDisable()
    {
        // Clearing the latch lets a pooled door fire again after it is re-enabled.
        isTrigger = false;
    }
}
