/*
 * Runs a timed object with sound and a warning blink: each enable plays the sound after 0.5 s when
 * the voice setting is 1, shows flashObject, and from lifeTime minus one second blinks it every
 * 0.15 s, so with the default 5 the blink starts at 4 s. setLifeTime only takes effect at the next
 * enable, since the delay is read in OnEnable. The animator speed is set to 1 once at Start.
 */
using UnityEngine;

public class ZaiJuRoot : MonoBehaviour
{

    int id;
    public Animator ZaiJu;

    bool isFlash = false;
    public AudioSource audioSource;


    public GameObject flashObject;

    public float lifeTime = 5f;
    public void setLifeTime(float time)
    {
        lifeTime = time;
    }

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
        Invoke("StartPlayVoice", 0.5f);
        // Clearing isFlash here makes a blink step left over from an earlier enable do nothing and
        // stop rescheduling, instead of hiding the freshly shown object.
        isFlash = false;
        if (flashObject != null)
        {
            flashObject.SetActive(true);
        }
        if (flashObject != null)
        {
            Invoke("StartFlash", lifeTime - 1f);
        }
    }
    void OnDisable()
    {
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Stop();
        }
    }

    void StartPlayVoice()
    {
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Play();
        }
    }

    void Start()
    {
        StartRun();
    }

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    void StartRun()
    {
        ZaiJu.speed = 1f;
    }

    void StartFlash()
    {
        isFlash = true;
        FlashHideObject();
    }
    void FlashShowObject()
    {
        if (isFlash)
        {
            flashObject.SetActive(true);
            Invoke("FlashHideObject", 0.15f);
        }
    }

   void FlashHideObject()
    {
        if (isFlash)
        {
            flashObject.SetActive(false);
            Invoke("FlashShowObject", 0.15f);
        }
    }
}
