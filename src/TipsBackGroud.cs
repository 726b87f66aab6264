/*
 * Shows a tip string on a TextMesh with a one-second effect and a legacy animation clip, and does
 * nothing when game performance is set to Low.
 */
using UnityEngine;

public class TipsBackGroud : GameBasePanel
{
    public TextMesh tipsBackGroudLabel;
    public GameObject zhiPianTeXiao;
    public Dialogue dialogue;
    // Use this for initialization

    void Start()
    {
        
    }

    void Update()
    {
        // Holding A repeats the update every frame with a fixed test string.
        if(Input.GetKey(KeyCode.A))
        {
            UpdateTipsBackGroudLabel("111111111111");
        }
    }

    public void UpdateTipsBackGroudLabel(string count)
    {
        if (GamePlay.main.gamePerformance == GamePerformanceEnum.Low)
        {
            return;
        }
       tipsBackGroudLabel.text = count;
       zhiPianTeXiao.SetActive(true);
       // The effect object is switched off by name one second later.
       Invoke("StopZhiPianTeXiao", 1f);
       StartCoroutine("MoveTipsBackGroud");
    }

    public void MoveTipsBackGroud()
    {
        dialogue.EndDisplayForTips();
        animation.wrapMode = WrapMode.Once;
        animation.Play("TestAnimation");
    }
    public void TipsEndDisplay()
    {
        animation.Stop();
        // After stopping the clip, the animated object is put back at local position (0, 97.5, 0).
        animation.gameObject.transform.localPosition = new Vector3(0f, 97.5f, 0f);
    }
    private void StopZhiPianTeXiao()
    {
        zhiPianTeXiao.SetActive(false);
    }
}
