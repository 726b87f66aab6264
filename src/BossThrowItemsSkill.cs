using UnityEngine;
using System.Collections;

/// <summary>
/// Boss throw: once released, the boss throws an obstacle into the hero's lane every cd seconds
/// until it is beaten or the game ends, as its lightning strikes; the obstacle drops onto the road
/// from above (ItemController.CreateItemByBoss).
/// </summary>
public class BossThrowItemsSkill : GameBaseSkill
{
    // 石柱障碍3: dodged by changing lanes.
    public static int ThrownItemId = 3108;

    public bool isFinish = true;

    public override void Release()
    {
        if (!isFinish)
        {
            return;
        }
        isFinish = false;
        StopCoroutine("ThrowItems");
        StartCoroutine("ThrowItems");
    }

    IEnumerator ThrowItems()
    {
        while (!isFinish)
        {
            yield return new WaitForSeconds(information.getCd());
            if (GamePlay.main.gameStatus == GameStatusEnum.GameOver || PlayerSession.getInstance().BossHp <= 0)
            {
                isFinish = true;
            }
            else if (GamePlay.main.gameStatus == GameStatusEnum.Start && PlayerSession.getInstance().heroController.heroLiveStatus != Const.HEROISDIED)
            {
                ThrowItem();
            }
        }
    }

    /// <summary>
    /// Lands 20 ahead of the hero, in the lane the hero runs in now.
    /// </summary>
    void ThrowItem()
    {
        ItemModel item = ConfigContext.GetInstance().GetItemById(ThrownItemId);
        Vector3 hero = PlayerSession.getInstance().heroController.gameObject.transform.position;
        float laneX = hero.x < -0.8f ? -1.65f : (hero.x > 0.8f ? 1.65f : 0);
        item.setPosition(new Vector3(laneX, 0, hero.z + 20));
        item.setRotation(Quaternion.identity);
        PlayerSession.getInstance().itemController.CreateItemByBoss(item, false);
    }
}
