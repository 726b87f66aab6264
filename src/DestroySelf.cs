/*
 * Plays a timed effect on enable: it starts its sound if the voice setting is 1 and schedules
 * Dispose after lifeTime, which deactivates the object rather than destroying it, so the object
 * can be enabled again. If flashObject is set, it blinks from lifeTime minus 2 seconds, hidden 0.3
 * s and shown 0.2 s, until Dispose or disable clears isFlash. The audio source stays registered
 * with the music manager from Awake until destruction.
 */
using UnityEngine;


public class DestroySelf : MonoBehaviour
{
    public int id;
    public GameObject flashObject;

    bool isFlash;
    public AudioSource audioSource;
    public float lifeTime = 2f;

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
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Play();
        }

        // Pending calls are cancelled first so that re-enabling a reused object restarts the timer
        // instead of stacking a second Dispose.
        CancelInvoke("Dispose");
        StopCoroutine("Dispose");
        Invoke("Dispose", lifeTime);

        if (flashObject != null)
        {
            isFlash = true;
            flashObject.SetActive(true);
            CancelInvoke("FlashShowObject");
            CancelInvoke("FlashHideObject");
            StopCoroutine("FlashHideObject");
            Invoke("FlashHideObject", lifeTime - 2f);
        }
    }

    void OnDisable()
    {
        CancelInvoke("Dispose");
        StopCoroutine("Dispose");

        CancelInvoke("FlashHideObject");
        StopCoroutine("FlashHideObject");
        CancelInvoke("FlashShowObject");
        isFlash = false;
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Stop();
        }
    }

    public void Dispose()
    {
        if (flashObject != null)
        {
            isFlash = false;
            // flashObject is left visible so it starts out shown the next time the object is
            // enabled.
            flashObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }

    void FlashShowObject()
    {
        if (isFlash)
        {
            flashObject.SetActive(true);
            Invoke("FlashHideObject", 0.2f);
        }
    }

    void FlashHideObject()
    {
        if (isFlash)
        {
            flashObject.SetActive(false);
            Invoke("FlashShowObject", 0.3f);
        }
    }


}
