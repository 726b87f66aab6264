public enum CloseButtonEnum
{
    /// <summary>
    /// CloseButton is 0, so an unset field reads as it.
    /// </summary>
    CloseButton,
    CloseSignButton,
    CloseUnClockButton,
    ClickStart,
    CloseSettingButton,
    CloseGongGaoButton,
    CloseExplainTipsButton,
}
