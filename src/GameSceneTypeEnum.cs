/// <summary>
/// Scene kinds: Normal gameplay or Tutorial. Normal is the default zero value.
/// </summary>
public enum GameSceneTypeEnum
{
    Normal,
    Tutorial,
}
