using UnityEngine;

/// <summary>
/// Holds only inspector fields. Start is empty, so nothing here sets the label.
/// </summary>
public class BeiJingNotice : MonoBehaviour
{
    //是否为Mainmemu公告
    public bool isMainMenu = false;

    public UILabel noticeLabel;

    // Use this for initialization
    void Start()
    {
    }
}
