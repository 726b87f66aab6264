using UnityEngine;

/// <summary>
/// Sits on each coin of a coin group. MyChangePrefab rolls it to a gold or silver coin on every
/// enable: the TiaoZi type says which reward text and score the coin gives, goldAudioNumber which
/// coin sound it plays (audio id GoldCoinAudioId + the number). On contact with the hero it leaves
/// the road until its group is enabled again.
/// </summary>
public class GoldCoinRoot : MonoBehaviour
{
    public const int GoldCoinAudioId = 14070;

    public TiaoZiType tiaoZiType = TiaoZiType.yinBi;
    public goldAudioNumberEnum goldAudioNumber = goldAudioNumberEnum.four;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI))
        {
            if (TiaoZi.GetInstance() != null)
            {
                TiaoZiModel mode = ConfigContext.GetInstance().GetTiaoZiByID((int)tiaoZiType);
                TiaoZi.GetInstance().PlayAnimator(tiaoZiType, mode.Title, mode.Num);
                MusicManager.GetInstance().PlayAudioById(GoldCoinAudioId + (int)goldAudioNumber);
                gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("is null");
            }
        }
    }
}
