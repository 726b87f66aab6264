/*
 * Carries one item's config record: display data, placement enums, audio, skill parameters and a
 * spawn transform, each behind a plain getter and setter. The only conversion is getCount, which
 * passes the stored float count through MyIntAndFloatUtil.GetFloatToInt; the count property
 * exposes the raw float. The enum fields start at GoldCoin, Normal, Normal, Middle and
 * DownFromLeft, and an item keeps these values unless its loader sets them.
 */
using UnityEngine;

public class ItemModel {
    private int _id;
    private float _count;

    // 这个方法 是用来给 配置表 调用 浮点数 配置用的 传进来的是 配置表模板
    // 里 读出来的是 浮点数 通过这个方法 转换成 int
    public int getCount()
    {
        return MyIntAndFloatUtil.GetFloatToInt(_count);
    }



    private string name;
    private ItemTypeEnum type = ItemTypeEnum.GoldCoin;
    private string assetPath;
    private string icon;
    private ObstructPassType passType = ObstructPassType.Normal;
    private ObstructSize obstructSize = ObstructSize.Normal;
    private ItemPositionEnum itemPosition = ItemPositionEnum.Middle;
    private DynamicActiveType dynamicActiveType = DynamicActiveType.DownFromLeft;
    private int skillId;

    private int skillParameter1;


    public int SkillId
    {
        get { return skillId; }
        set { skillId = value; }
    }
    private int audioId;
    private string itemUseDesc;

    /// <summary>
    /// This int is kept apart from the ItemTypeEnum field type; setItemType and setType each change
    /// only their own field.
    /// </summary>
    private int itemType;

    /// <summary>
    /// Vector3 and Quaternion are structs, so getPosition and getRotation return copies. Changing a
    /// returned value does not alter the stored transform until the matching setter is called.
    /// </summary>
    private Vector3 position;
    private Quaternion rotation;

    private int parentId;
    private int parentSubId;

    public int id
    {
        get { return _id; }
        set { _id = value; }
    }


    /// <summary>
    /// This is the raw float; getCount is an integer view of the same field, so setting count
    /// changes both.
    /// </summary>
    public float count
    {
        get { return _count; }
        set { _count = value; }
    }


    public int getItemType()
    {
        return itemType;
    }

    public void setItemType(int outItemType)
    {
        this.itemType = outItemType;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public int getAudioId()
    {
        return audioId;
    }

    public void setAudioId(int audioId)
    {
        this.audioId = audioId;
    }

    public string getIcon()
    {
        return icon;
    }

    public void setIcon(string icon)
    {
        this.icon = icon;
    }

    public string getAssetPath()
    {
        return assetPath;
    }

    public void setAssetPath(string assetPath)
    {
        this.assetPath = assetPath;
    }



    public ItemTypeEnum getType()
    {
        return type;
    }

    public void setType(ItemTypeEnum type)
    {
        this.type = type;
    }

    public ItemPositionEnum getItemPosition()
    {
        return itemPosition;
    }

    public void setItemPosition(ItemPositionEnum itemPosition)
    {
        this.itemPosition = itemPosition;
    }

    public ObstructPassType getPassType()
    {
        return passType;
    }

    public void setPassType(ObstructPassType passType)
    {
        this.passType = passType;
    }

    public ObstructSize getObstructSize()
    {
        return obstructSize;
    }

    public void setObstructSize(ObstructSize obstructSize)
    {
        this.obstructSize = obstructSize;
    }

    public DynamicActiveType getDynamicActiveType()
    {
        return dynamicActiveType;
    }

    public void setDynamicActiveType(DynamicActiveType dynamicActiveType)
    {
        this.dynamicActiveType = dynamicActiveType;
    }


    public void setSkillParameter1(int sk1)
    {
        this.skillParameter1 = sk1;
    }

    public int getSkillParameter1()
    {
        return this.skillParameter1;
    }



    public int getParentId()
    {
        return parentId;
    }

    public void setParentId(int parentId)
    {
        this.parentId = parentId;
    }

    public int getParentSubId()
    {
        return parentSubId;
    }

    public void setParentSubId(int parentSubId)
    {
        this.parentSubId = parentSubId;
    }

    public Vector3 getPosition()
    {
        return position;
    }

    public void setPosition(Vector3 position)
    {
        this.position = position;
    }

    public Quaternion getRotation()
    {
        return rotation;
    }

    public void setRotation(Quaternion rotation)
    {
        this.rotation = rotation;
    }

    public string getItemUseDesc()
    {
        return itemUseDesc;
    }

    public void setItemUseDesc(string desc)
    {
        this.itemUseDesc = desc;
    }
}
