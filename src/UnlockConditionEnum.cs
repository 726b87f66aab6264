/// <summary>
/// Two unlock conditions, valued 0 and 1; DaoJu is the default.
/// </summary>
public enum UnlockConditionEnum
{
    DaoJu,
    DuanDai,
}
