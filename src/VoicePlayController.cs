/*
 * Plays an audio source delyPlayAudioTime seconds after each enable, only if the player's voice
 * setting is 1, and stops it on disable under the same check. The source stays registered with the
 * music manager from Awake until destruction.
 */
using UnityEngine;

public class VoicePlayController : MonoBehaviour
{

    public AudioSource audioSource;

    public float delyPlayAudioTime = 1;
    void Awake()
    {
        if (audioSource != null)
        {
            MusicManager.GetInstance().AddAudioSourceToMusicManager(audioSource);
        }
    }

    void OnDestroy()
    {
        if (audioSource != null)
        {
            MusicManager.GetInstance().RemoveAudioSourceFromManager(audioSource);
        }
    }

    void OnEnable()
    {
        Invoke("StartPlayVoice", delyPlayAudioTime);
    }

    void StartPlayVoice()
    {
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Play();
        }
    }

    void OnDisable()
    {
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Stop();
        }
    }
}
