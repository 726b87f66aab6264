using UnityEngine;

/// <summary>
/// Base of the pooled road items and obstacles. GameAssetPool hands them out by id, ItemController
/// places them and turns them on with setMyActive(true); eaten, hit or removed, they go back to the
/// pool with setMyActive(false). Subclasses hook in through MyOnEnableAction and DoSth.
/// </summary>
public class ItemSpawn : MonoBehaviour
{
    public int id;
    public ItemTypeEnum itemType = ItemTypeEnum.GoldCoin;
    public ItemPositionEnum itemPosition = ItemPositionEnum.Middle;

    //吃到物品和物品落地的特效Id（特效配置表），0 表示没有
    public int eatingEffectId;
    public int downItemEffectId;
    public float effectTime = 1f;

    //混合障碍上的金币
    public Transform goldCoinRoot;
    public float goldCoinHeight = 2f;
    public float goldCoinColliderScale = 3f;

    private int parentId;
    private int parentSubId;
    private bool myActive;
    private bool isBigCollider;

    /// <summary>
    /// A subclass that declares its own OnEnable (DynamicController) hides this one, as in Unity.
    /// </summary>
    void OnEnable()
    {
        MyOnEnableAction();
    }

    /// <summary>
    /// 每次激活（从对象池取出）时调用，子类重写
    /// </summary>
    public virtual void MyOnEnableAction()
    {
    }

    /// <summary>
    /// 主角碰到后做的事，子类重写
    /// </summary>
    public virtual void DoSth()
    {
    }

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public ItemTypeEnum getItemType()
    {
        return itemType;
    }

    public void setItemType(ItemTypeEnum itemType)
    {
        this.itemType = itemType;
    }

    /// <summary>
    /// The pool looks at this flag, not at activeSelf: an item switched off by other code stays
    /// taken until setMyActive(false) hands it back.
    /// </summary>
    public bool getMyActive()
    {
        return myActive;
    }

    public void setMyActive(bool active)
    {
        myActive = active;
        gameObject.SetActive(active);
    }

    /// <summary>
    /// Parent id: the tile id (or the wing skill / boss id) the item was made for.
    /// </summary>
    public int getParentId()
    {
        return parentId;
    }

    public void setParentId(int parentId)
    {
        this.parentId = parentId;
    }

    /// <summary>
    /// Parent sub id: the sub id of the tile placement, so a reused tile id does not take the
    /// items of an earlier placement with it.
    /// </summary>
    public int getParentSubId()
    {
        return parentSubId;
    }

    public void setParentSubId(int parentSubId)
    {
        this.parentSubId = parentSubId;
    }

    public void setItemPosition(ItemPositionEnum itemPosition)
    {
        this.itemPosition = itemPosition;
    }

    /// <summary>
    /// Raises the coins of a mixed obstacle by goldCoinHeight, or puts them back on it.
    /// </summary>
    public void setGoldCoinHeight(bool active)
    {
        if (goldCoinRoot != null)
        {
            Vector3 pos = goldCoinRoot.localPosition;
            goldCoinRoot.localPosition = new Vector3(pos.x, active ? goldCoinHeight : 0f, pos.z);
        }
    }

    /// <summary>
    /// Enlarges the coin box colliders by goldCoinColliderScale (magnet), or shrinks them back;
    /// asking for the state already set does nothing.
    /// </summary>
    public void setGoldCoinsCollider(bool active)
    {
        if (isBigCollider == active)
        {
            return;
        }
        isBigCollider = active;
        float scale = active ? goldCoinColliderScale : 1f / goldCoinColliderScale;
        foreach (BoxCollider box in GetComponentsInChildren<BoxCollider>(true))
        {
            box.size = box.size * scale;
        }
    }

    /// <summary>
    /// 播放吃到物品特效：放在物品所在的位置，物品回收后特效仍然播完
    /// </summary>
    public void PlayEatingEffect()
    {
        PlayEffectAtItem(eatingEffectId);
    }

    /// <summary>
    /// 播放物品落地特效
    /// </summary>
    public void PlayDownItemEffect()
    {
        PlayEffectAtItem(downItemEffectId);
    }

    private void PlayEffectAtItem(int effectId)
    {
        if (effectId == 0)
        {
            return;
        }
        // The effect is put under the item's parent, not under the item, so hiding the item does
        // not hide it.
        GameAssetPool.GetInstance().ActivateEffect(effectId, transform.parent, transform.localPosition, transform.localRotation, effectTime);
    }
}
