/*
 * A toggle button for the intro. The first press starts the hero's run. Later presses alternate
 * between pausing with Time.timeScale 0 and resuming with 1, and the label shows the action the
 * next press will take.
 */
using UnityEngine;

/// <summary>
/// Start button.用于起播动画的开始游戏按钮
/// </summary>
public class StartButton : MonoBehaviour
{
    public GamePlay gamePlay;
    public UILabel buttonLabel;
    /// <summary>
    /// true means the game is running and the next press pauses it.
    /// </summary>
    bool isPause;
    bool isFrist = true;//第一次点击该按钮就开始执行英雄的跑步动画
    void Start()
    {
        UIButton btn = gameObject.GetComponent<UIButton>();
        EventDelegate.Add(btn.onClick, () =>
        {
            if (!isPause)
            {
                if (isFrist)
                {
                    // The first press only starts the run and leaves timeScale as it is, since
                    // nothing has paused it yet.
                    gamePlay.PlayHeroRun();
                    isFrist = false;
                }
                else
                {
                    Time.timeScale = 1;
                }
                buttonLabel.text = "Pause";
                isPause = true;
            }
            else
            {
                buttonLabel.text = "Start";
                isPause = false;
                Time.timeScale = 0;
            }
        });
    }
}
