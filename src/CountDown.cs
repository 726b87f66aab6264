/*
 * Shows a three-step countdown on a sprite each time the object is enabled and blocks item use
 * meanwhile; at the end it hides itself, sets time scale to 1, unpauses play and re-enables items
 * and UI panels.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour
{
    public UISprite timeSprite;
    void Start()
    {
    }
    void OnEnable()
    {
        PlayerSession.getInstance().IsCanUseItem = false;
        StartCoroutine(TimeCountDown(3));
    }

    IEnumerator TimeCountDown(int count)
    {
        // Real time is measured so the countdown advances even when Time.timeScale is zero.
        float startTime = Time.realtimeSinceStartup;
        float endTime = Time.realtimeSinceStartup - startTime;

        int oldPic = 0;
        timeSprite.spriteName = "FightNumber0_" + count;
        while (endTime < count)
        {
            int min = Mathf.FloorToInt(endTime / 60);
            int sec = Mathf.FloorToInt(endTime - min * 60);
            // oldPic counts digits already swapped, so the sprite changes once per whole second:
            // with count 3 it shows 3, then 2 after one second, 1 after two, and the loop exits at
            // three.
            if (sec > oldPic)
            {
                timeSprite.spriteName = "FightNumber0_" + (count - sec);
                oldPic++;
            }
            endTime = Time.realtimeSinceStartup - startTime;
            yield return null;
        }
        gameObject.SetActive(false);
        Time.timeScale = 1;
        GamePlay.main.GamePause(false);
        PlayerSession.getInstance().IsCanUseItem = true;
        PlayerSession.getInstance().IsShowUIPanel = true;
    }
}
