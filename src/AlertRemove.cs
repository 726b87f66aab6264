/// <summary>
/// 提示框消失后通知控制器移除
/// </summary>
public delegate void AlertRemove(AlertComponent comp);
