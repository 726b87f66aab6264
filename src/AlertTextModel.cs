/// <summary>
/// 提示文字：显示的文字和停留的秒数
/// </summary>
public class AlertTextModel
{
    private string text;
    /// <summary>
    /// Seconds the text stays on screen, stored as given with no range check.
    /// </summary>
    private float time;

    public void setText(string outText)
    {
        this.text = outText;
    }
    public string getText()
    {
        return this.text;
    }

    public void setTime(float outTime)
    {
        this.time = outTime;
    }
    public float getTime()
    {
        return this.time;
    }
}
