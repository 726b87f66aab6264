/// <summary>
/// Four tutorial guides: start game, game operation, upgrade and luck draw.
/// </summary>
public enum GuideEnum
{
    StartGameGuide,
    GameOperateGuide,
    UpgradeGuide,
    LuckDrawGuide,
}
