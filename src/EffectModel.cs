/// <summary>
/// 特效配置：预置件路径和存活时间
/// </summary>
public class EffectModel
{
    /// <summary>
    /// Id and name are plain stored values, 0 and null until their setters run.
    /// </summary>
    private int id;
    private string name;
    /// <summary>
    /// Asset path of the effect prefab, stored as given.
    /// </summary>
    private string assetPath;
    /// <summary>
    /// Seconds the effect stays alive, as the class summary says. It is a float and stays 0 until
    /// setLifeTime runs.
    /// </summary>
    private float lifeTime;

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public string getAssetPath()
    {
        return assetPath;
    }

    public void setAssetPath(string assetPath)
    {
        this.assetPath = assetPath;
    }

    public float getLifeTime()
    {
        return lifeTime;
    }

    public void setLifeTime(float lifeTime)
    {
        this.lifeTime = lifeTime;
    }
}
