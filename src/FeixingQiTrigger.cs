/*
 * Runs a timed flight when the hero touches this trigger. TriggerAction sets the hero's speed so
 * that 202 units take `time` seconds, stops the prop's self-rotation, mounts it on the hero's
 * flyBone, shows the particles and starts StartFeixingQi. That coroutine puts camera and animator
 * into flight mode, locks vertical movement and waits `time` seconds. It then reverses each step
 * and returns the prop under this object. isTrigger lets OnTriggerStay start a run only when none
 * has started since the last enable.
 */
using UnityEngine;
using System.Collections;

public class FeixingQiTrigger : MonoBehaviour
{
    /// <summary>
    /// Optional; when set, it is registered with the music manager in Awake and removed in
    /// OnDestroy.
    /// </summary>
    public AudioSource audioSource;

    private GameObject go;
    public Transform particleFeiXingQi;
    public Transform feixingqiObject;
    /// <summary>
    /// Flight length in seconds; a zero value makes the computed speed infinite.
    /// </summary>
    public float time;
    private SM_rotateThis rotationSelf;
    private Transform feixingqiTransform;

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

    void OnDisable()
    {
        // Clearing the flag lets a re-enabled trigger start again from OnTriggerStay.
        isTrigger = false;
    }
    private GameObject hero;
    private bool isTrigger;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            this.TriggerAction(other.gameObject);

            // Only a start from Enter turns on the speed-up effect; a start from OnTriggerStay
            // does not.
            PlayerSession.getInstance().heroController.playJiaSuEffect(true);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            if (!isTrigger)
            {
                this.TriggerAction(other.gameObject);
            }
        }
    }
    private void TriggerAction(GameObject moveGO)
    {
        GamePlayPanelController.getInstance().ShowDialogueText(32001);

        // For example, time = 4 gives a speed of 50.5, so the hero covers 202 units during the
        // flight.
        float speed = 202f / time;
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(speed);
        rotationSelf = feixingqiObject.GetComponent<SM_rotateThis>();
        this.go = PlayerSession.getInstance().heroController.heroInfo.flyBone;
        this.isTrigger = true;
        // Self-rotation stays off while the prop rides the hero and is switched back on only when
        // the coroutine returns it.
        rotationSelf.enabled = false;
        this.feixingqiObject.rotation = Quaternion.identity;
        this.feixingqiObject.parent = go.transform;
        // Fixed offset and angles that seat the prop on the flyBone.
        this.feixingqiObject.localPosition = new Vector3(0.25f, -0.33f, -0.01f);
        this.feixingqiObject.localRotation = Quaternion.Euler(66.91f, 272.8f, 0f);
        particleFeiXingQi.gameObject.SetActive(true);
        StartCoroutine(StartFeixingQi(moveGO));
    }

    

    IEnumerator StartFeixingQi( GameObject moveGO)
    {
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Play();
        }

        CameraController.Instance.InFeixingQiCameraControl();
		
		PlayerSession.getInstance().heroMoveController.GetHeroAnimator().FeixingQiStartMove();

        float tiemCount = 0f;
        PlayerSession.getInstance().heroMoveController.StopVerticalMove();
        // Waits on accumulated frame time, so the flight lasts `time` seconds regardless of frame
        // rate.
        while (tiemCount < time)
        {
            tiemCount += Time.deltaTime;
            yield return null;
        }
        // Each step after the wait undoes one made at the start: vertical lock, camera mode,
        // parent, self-rotation, pose, animator, audio and effect.
        PlayerSession.getInstance().heroMoveController.OpenVerticalMove();
        CameraController.Instance.OutFeixingQiCameraControl();
        // Putting the prop back under this object with its resting local pose lets a later run
        // mount it again.
        feixingqiObject.parent = this.gameObject.transform;
        rotationSelf.enabled = true;
        feixingqiObject.localPosition = new Vector3(0, 0.099637f, -0.01871f);
        feixingqiObject.localRotation = Quaternion.Euler(358.7028f, 181.9934f, 1.6968f);
		
		PlayerSession.getInstance().heroMoveController.GetHeroAnimator().FeixingQiEndMove();
		
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Stop();
        }
        PlayerSession.getInstance().heroController.playJiaSuEffect(false);
        yield break;
    }
}
