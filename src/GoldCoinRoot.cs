using UnityEngine;

/// <summary>
/// Sits on each coin of a coin group. MyChangePrefab rolls it to a gold or silver coin on every
/// enable: the TiaoZi type says which reward text and score the coin gives, goldAudioNumber which
/// coin sound it plays.
/// </summary>
public class GoldCoinRoot : MonoBehaviour
{
    public TiaoZiType tiaoZiType = TiaoZiType.yinBi;
    public goldAudioNumberEnum goldAudioNumber = goldAudioNumberEnum.four;
}
