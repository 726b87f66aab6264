/*
 * Pooled pickup for a red bag or a gold box. Each time it is enabled it rolls whether to appear.
 * When the hero touches it, it credits the player, may show a flying alert, and returns itself to
 * the pool.
 */
using UnityEngine;

public class CollectionItem : ItemSpawn
{
    public CollectionItemType collectionItemType;
    public int showRate = 50;

    #region 继承方法


    public override void MyOnEnableAction()  //我的父类重写方法
    {
        base.MyOnEnableAction();
        // The roll is 0–99 plus the player's gold-box bonus. The item stays only while that sum is
        // at most showRate; for example, roll 30 with bonus 10 against 50 stays.
        int rate = Random.Range(0, 100);
        improveShowRate(ref rate);  //改变出现几率
        if (rate > showRate)   //显示值大于  几率 返回
        {
            setMyActive(false);  // 自己的活跃装备设置为非活跃的  也就是返回对象池
        }

    }

    #endregion

    /// <summary>
    /// 改进出现的几率  加上玩家的宝箱几率加成
    /// </summary>
    /// <param name="rate"></param>
    private void improveShowRate(ref int rate)
    {
        rate = rate + PlayerSession.getInstance().ImprovePossibilityOfGoldbox;
    }


    // 对象碰撞后  效果
    void OnTriggerEnter(Collider other)
    {
        // Both the hero tag and the WIDICHONGCI tag count as a pickup.
        if (other.CompareTag(HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI))
        {
            this.PlayEatingEffect(); //播放吃到物品特效

            switch (this.collectionItemType)
            {
                case CollectionItemType.RedBag:
                    //红包收集进度 +1
                    PlayerSession.getInstance().SaveCollectionProgress(1);
                    // The flying alert is skipped on Low performance, but the progress is saved
                    // either way.
                    if (GamePlay.main.gamePerformance != GamePerformanceEnum.Low)
                    {
                        PlayerSession.getInstance().ShowSocreController.ShowAlert(1, PlayerSession.getInstance().heroController.getFlyStarPoint().position, FlyItemTypeEnum.RedBag, 0);
                    }
                    break;
                case CollectionItemType.GoldBox:
                    //玩家宝箱数量 +1
                    PlayerSession.getInstance().SetGoldBoxCount(1);
                    DataEyeEvent.GetInstance().GoldBoxProduceCount();
                    if (GamePlay.main.gamePerformance != GamePerformanceEnum.Low)
                    {
                        PlayerSession.getInstance().ShowSocreController.ShowAlert(1, PlayerSession.getInstance().heroController.getFlyStarPoint().position, FlyItemTypeEnum.GoldBox, 0);
                    }
                    break;
            }
            setMyActive(false);  // 自己的活跃装备设置为非活跃的  也就是返回对象池
        }
    }
}
