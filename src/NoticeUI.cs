using UnityEngine;

//===================  公告UI 模版 所有公告生成都应该用这个Script  =====================
public class NoticeUI : MonoBehaviour 
{
    /// <summary>
    /// 带有序号比如"1."的字体
    /// </summary>
    public UILabel numberLabel;

    /// <summary>
    /// 公告描述Label
    /// </summary>
    public UILabel noticeDescLabel;

    /// <summary>
    /// Only the description is set. numberLabel keeps whatever the prefab holds.
    /// </summary>
    public void ChangeUI(NoticeModel model)
    {
        noticeDescLabel.text = model.GetNoticeData();
    }
}
