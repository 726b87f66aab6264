/*
 * Animates a UISlider boss health bar. OnEnable fills the bar and records the session's current
 * boss HP as the full amount. Each ChangeBossHp call animates the bar toward the current HP
 * fraction, and the object hides once HP reaches zero.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// 关底boss动画，boss的hp控制
/// </summary>
public class BossHp : MonoBehaviour
{
    public UISlider bossHpProgress;

    /// <summary>
    /// The boss HP captured on enable, used as the denominator for every later fraction.
    /// </summary>
    int bossFullHpCount;

    void OnEnable()
    {
        bossHpProgress.value = 1;
        bossFullHpCount = PlayerSession.getInstance().BossHp;
    }

    public void ChangeBossHp()
    {
        // Example: full HP 10 and current HP 7 gives 7/10 = 0.7 as the slider target.
        float bossHpNow = (float)PlayerSession.getInstance().BossHp / (float)bossFullHpCount;
        // The running animation is stopped first so that only one HpMove drives the slider at a
        // time.
        StopCoroutine("HpMove");
        StartCoroutine("HpMove", bossHpNow);
    }

    IEnumerator HpMove(float bossNowHp)
    {
        float time = 0; // 时间控制
        float spentTime = 1f; // 播放完的时间
        while (time < spentTime)
        {
            // This lerps from the slider's current value, while t rises by 0.02 per frame and
            // reaches 1 after 50 frames.
            bossHpProgress.value = Mathf.Lerp(bossHpProgress.value, bossNowHp, time / spentTime);// boss血量的控制值
            time += 0.02f;
            yield return null;
        }

        // The bar hides only when both the target fraction is below 0.1 and the session HP is zero
        // or less.
        if (bossNowHp < 0.1f && PlayerSession.getInstance().BossHp <= 0)
        {
            gameObject.SetActive(false);
        }

    }
}
