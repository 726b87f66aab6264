using UnityEngine;
using System.Collections;

/// <summary>
/// Boss lightning: once released it strikes the hero's lane every cd seconds until the boss is
/// beaten (LightingSkillOver, called by the missile that empties the boss hp) or the game ends.
/// </summary>
public class BossLightingSkill : GameBaseSkill
{
    public bool isFinish = true;

    /// <summary>
    /// A release while the strikes are running only keeps the reference in PlayerSession.
    /// </summary>
    public override void Release()
    {
        PlayerSession.getInstance().NowBossLightingSkill = this;
        if (!isFinish)
        {
            return;
        }
        isFinish = false;
        StopCoroutine("Lighting");
        StartCoroutine("Lighting");
    }

    IEnumerator Lighting()
    {
        while (!isFinish)
        {
            yield return new WaitForSeconds(information.getCd());
            if (GamePlay.main.gameStatus == GameStatusEnum.GameOver || PlayerSession.getInstance().BossHp <= 0)
            {
                LightingSkillOver();
            }
            // No strike while paused or while the hero is dead; the boss goes on after a relive.
            else if (GamePlay.main.gameStatus == GameStatusEnum.Start && PlayerSession.getInstance().heroController.heroLiveStatus != Const.HEROISDIED)
            {
                CreateLighting();
            }
        }
    }

    /// <summary>
    /// The cloud comes in over a random lane (ItemController) and moves to the boom position,
    /// the lane the hero runs in now.
    /// </summary>
    void CreateLighting()
    {
        ItemModel item = ConfigContext.GetInstance().GetItemById(GameAssetPool.BossLightingId);
        float heroX = PlayerSession.getInstance().heroController.gameObject.transform.position.x;
        float laneX = 0;
        if (heroX < -0.8f)
        {
            laneX = -1.65f;
        }
        else if (heroX > 0.8f)
        {
            laneX = 1.65f;
        }
        item.setPosition(new Vector3(laneX, 0, 0));
        item.setRotation(Quaternion.identity);
        PlayerSession.getInstance().itemController.CreateLightingByBoss(item);
    }

    /// <summary>
    /// 闪电技能结束：不再打雷，已经落下的雷云自己播完回收
    /// </summary>
    public void LightingSkillOver()
    {
        isFinish = true;
        StopCoroutine("Lighting");
    }
}
