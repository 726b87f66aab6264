/*
 * On hero entry, applies 100 points of forced hurt through the hero controller. One second later
 * it plays a water-fall effect clip, but only while the player's IsPlayVoice setting equals 1.
 */
using UnityEngine;

public class FallDeathTrigger : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(GameTagEnum.HERO.ToString()))
        {
            PlayerSession.getInstance().heroController.OnHeroMustWithHurt(100);

            Invoke("PlayWaterFallAudio", 1.0f);
        }
    }

    void PlayWaterFallAudio() {

        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1) {
            AudioClip clip = GameAssetPool.GetInstance().GetAudioClip(14041);
            MusicManager.GetInstance().PlayEffectAudioOnce(clip);
        }
    }
}
