/// <summary>
/// 提示框按钮回调
/// </summary>
public delegate void AlertDelegate();
