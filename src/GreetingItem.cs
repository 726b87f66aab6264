/*
 * Pooled pickup that shows a greeting word by swapping in the material named after that word. On
 * enable outside activities, it rolls a chance and takes the first greeting the player has not
 * collected. Inside an activity, it takes an idiom: in set order on every seventh spawn, and at
 * random otherwise. On hero contact, it saves the greeting as collected, updates the on-screen
 * collection and returns to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Model;

public class GreetingItem : ItemSpawn
{
    private int greetingId;
    public MeshRenderer meshRender;
    public List<Material> materialList;
    public int showRate = 50;

    private void CreateMaterial(string words)
    {
        if (materialList != null)
        {
            for (int i = 0; i < materialList.Count; i++)
            {
                // Materials are matched by a name equal to the word. The last match wins, and with
                // no match the current material stays.
                if (materialList[i].name.Equals(words))
                {
                    meshRender.material = materialList[i];
                }
            }
        }

    }


    public override void MyOnEnableAction()  //重写父类方法
    {
        base.MyOnEnableAction();
        if (PlayerSession.getInstance().NowActivityId == 0)
        {
            int rate = Random.Range(0, 100);
            improveShowRate(ref rate);     //提高几率显示 与盒子方法相似
            GreetingValueModel greetModel = PlayerSession.getInstance().GetFirstNotGetGreetingModel(); 
            if (greetModel != null)
            {
                // The item is kept when the roll (0–99) plus the word bonus reaches showRate; for
                // example, roll 30 plus bonus 25 is 55, enough against 50. With no greeting left,
                // it always returns to the pool.
                if (rate >= showRate)  //显示的和大于几率显示  替换材质
                {
                    greetingId = greetModel.Id;
                    string words = ConfigContext.GetInstance().GetGreetingTextModelById(greetModel.GreetingValue).getName().ToString();
                    CreateMaterial(words);
                }
                else
                {
                    setMyActive(false);  // 否则 自己的活跃装备设置为非活跃的  也就是返回对象池
                }
            }
            else
            {
                setMyActive(false);
            }
        }
        else
        {
            if (PlayerSession.getInstance().ChengYuValueList != null && PlayerSession.getInstance().ChengYuValueList.Count > 0)  //是否有未领取的成语
            {
                // ChengYuOrder counts activity spawns. At 7, 14 and so on, the next entry of
                // GreetingValueModelForActivity is used and ChengYuItemOrder advances. Any other
                // count picks at random from the unclaimed list.
                PlayerSession.getInstance().ChengYuOrder++;
                int greetingValue = 0;
                //7的倍数时按顺序出现成语，不是7的倍数就随机出现未领取的成语
                if ((PlayerSession.getInstance().ChengYuOrder % 7) == 0)
                {
                    greetingValue = PlayerSession.getInstance().GreetingValueModelForActivity[PlayerSession.getInstance().ChengYuItemOrder].GreetingValue;
                    PlayerSession.getInstance().ChengYuItemOrder++;
                }
                else
                {
                    greetingValue = PlayerSession.getInstance().ChengYuValueList[Random.Range(0, PlayerSession.getInstance().ChengYuValueList.Count)];
                }
                // In activity mode the stored id is the greeting value itself, while the other
                // path stores the model's Id.
                greetingId = greetingValue;
                string words = ConfigContext.GetInstance().GetGreetingTextModelById(greetingValue).getName().ToString();
                CreateMaterial(words);
            }
            else
            {
                Debug.Log("chengyulist is null ");
                setMyActive(false);
            }
        }


    }
    /// <summary>
    /// 改进显示几率 与宝箱几率改变方法一样 加上玩家的文字几率加成
    /// </summary>
    /// <param name="rate"></param>
    private void improveShowRate(ref int rate)
    {
        rate = rate + PlayerSession.getInstance().ImprovePossibilityOfWords;
    }

    // 对象碰撞后  效果
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI))
        {
            this.PlayEatingEffect();  //播放吃到物品特效
            if (PlayerSession.getInstance().NowActivityId == 0)
            {
                // Both branches save the greeting and refresh the collection display when one
                // exists.
                PlayerSession.getInstance().SaveGreetingIsGet(greetingId);
                if (CollectionWordsOnGameplay.GetInstance() != null)
                {
                    CollectionWordsOnGameplay.GetInstance().DoOnEnable(greetingId);
                }
            }
            else
            {
                PlayerSession.getInstance().SaveGreetingIsGet(greetingId);
                if (CollectionWordsOnGameplay.GetInstance() != null)
                {
                    CollectionWordsOnGameplay.GetInstance().DoOnEnable(greetingId);
                }
            }
            setMyActive(false);  // 自己的活跃装备设置为非活跃的  也就是返回对象池
        }
    }

}
