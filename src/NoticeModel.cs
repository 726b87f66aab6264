/// <summary>
/// Holds one notice, an integer id and its text, each set and read through plain accessors with no
/// parsing or checks.
/// </summary>
public class NoticeModel {

    private int id;

    private string noticeData;

    public void SetId(int outId)
    {
        this.id = outId;
    }

    public int getId()
    {
        return this.id;
    }

    public void SetNoticeData(string outNoticeData)
    {
        this.noticeData = outNoticeData;
    }

    public string GetNoticeData()
    {
        return noticeData;
    }

}
