/*
 * Carries the hero on a glider along a straight descending path when it touches this trigger.
 * TriggerAction stops the glider's self-rotation and mounts it on the hero's flyBone.
 * StartFlyCraft then switches camera, animator and a skill flag into glider mode and has iTween
 * move the hero 55 units down and 204 along z over `time` seconds. After that wait it returns the
 * glider, undoes each mode, resets the hero's rotation and starts ResetHeroRotate. ResetHeroRotate
 * resets the rotation once more three seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlyCraftDown : MonoBehaviour
{
    public AudioSource audioSource;
    public Transform flyCraftObject;
    private SM_rotateThis rotationSelf;
    /// <summary>
    /// Glide duration in seconds, used by both the iTween move and the wait loop so they end
    /// together.
    /// </summary>
    public float time;
    public Animator animator;
    public float animatorSpeed = 1f;
    /// <summary>
    /// End of the path, also passed as looktarget so the hero faces it during the move.
    /// </summary>
    private Vector3 endPos;
    /// <summary>
    /// Two-point path, cleared and refilled on each run.
    /// </summary>
    private List<Vector3> paths = new List<Vector3>();
    /// <summary>
    /// Set when a run starts and cleared only by OnDisable, so OnTriggerStay can start at most one
    /// run per enable.
    /// </summary>
    private bool isTrigger;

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
    void Start()
    {
        // Cached once; TriggerAction turns it off and StartFlyCraft turns it back on.
        rotationSelf = flyCraftObject.GetComponent<SM_rotateThis>();
    }

    void OnDisable()
    {
        isTrigger = false;
    }

    void OnTriggerEnter(Collider other) 
    {
        if (other.CompareTag(HeroController.HERO))
        {
            TriggerAction(other.gameObject);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            if (!isTrigger)
            {
                TriggerAction(other.gameObject);
            }
        }
    }

    private void TriggerAction(GameObject go)
    {
        isTrigger = true;
        rotationSelf.enabled = false;
        flyCraftObject.rotation = Quaternion.identity;
        GameObject hisGo = PlayerSession.getInstance().heroController.heroInfo.flyBone;
        flyCraftObject.parent = hisGo.transform;
        flyCraftObject.localPosition = new Vector3(-0.15676f, 0.04263f, -0.03532f);
        flyCraftObject.localRotation = Quaternion.Euler(355.71f, 269.1092f, 185.8316f);
        
        StartCoroutine(StartFlyCraft(go));
    }

    IEnumerator StartFlyCraft(GameObject go)
    {
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Play();
        }

        CameraController.Instance.InHuaxiangjiCameraControl();

        PlayerSession.getInstance().heroMoveController.GetHeroAnimator().FeixingQiStartMove();
        PlayerSession.getInstance().heroController.setHuaXiangJiSkill(true);
        // For a hero at (0, 10, 0), the path runs to an end point of (0, -45, 204).
        Vector3 pos = go.transform.localPosition;
        paths.Clear();
        paths.Add(pos);
        endPos = pos + new Vector3(0, -55, 204f);
        paths.Add(endPos);
		// Linear easing keeps the hero's speed even along the whole path.
		iTween.MoveTo(go, iTween.Hash( "path", paths.ToArray(), "time", time, "easetype", iTween.EaseType.linear, "looktarget", endPos));
        float time1 = 0;
        // Waiting the same `time` as the tween keeps the cleanup in step with the end of the move.
        while (time1 < time)
        {
            time1 += Time.deltaTime;
            yield return null;
        }
        CameraController.Instance.OutHuaxiangjiCameraControl();
        flyCraftObject.parent = this.gameObject.transform;
        flyCraftObject.localPosition = new Vector3(0, 0.099637f, -0.01871f);
        flyCraftObject.localRotation = Quaternion.Euler(358.7028f, 181.9934f, 1.6968f);
        rotationSelf.enabled = true;
        PlayerSession.getInstance().heroMoveController.GetHeroAnimator().FeixingQiEndMove();
        PlayerSession.getInstance().heroController.setHuaXiangJiSkill(false);

        // Clears the facing that looktarget gave the hero toward the lower end point.
        PlayerSession.getInstance().heroController.gameObject.transform.rotation = Quaternion.identity;
        
        if (audioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            audioSource.Stop();
        }

        StartCoroutine(ResetHeroRotate());
        yield break;
    }

    IEnumerator ResetHeroRotate() {
        float time1 = 0f;
        // Waits three seconds of accumulated frame time before the second reset.
        while (time1 < 3.0f) {
            time1 += Time.deltaTime;
            yield return null;
        }
        PlayerSession.getInstance().heroController.gameObject.transform.rotation = Quaternion.identity;
        Debug.Log(PlayerSession.getInstance().heroController.gameObject.transform.rotation);
        yield break;
    }
}
