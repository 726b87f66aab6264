/*
 * Provides the shared timing and effect logic for skills. UpdateInformation either adopts a
 * SkillModel, taking persistTime and initLifeTime from its left time, or, for the same id while
 * still active, restarts the elapsed time and replays the Life effect. StartTime runs the
 * UpdateLife coroutine, which calls the virtual StartPersistLife, reports the remaining time each
 * unpaused frame, clears the timers and then calls EndPersistLife. Subclasses put their behaviour
 * in these hooks and in Release. Effects are cached per EffectType so that a replay reactivates
 * the same object, and audio goes through MusicManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameBaseSkill : MonoBehaviour
{
    public SkillModel information;
    public float cdCounter;
    /// <summary>
    /// Overwritten with the model's left time when a model is adopted; subclasses multiply it by a
    /// per-hero factor to get persistTime.
    /// </summary>
    public float initLifeTime = 6;
    public bool coolDowning;
    public bool persistLife;
    public float persistTime;
    /// <summary>
    /// Seconds elapsed in the current persist period. It is zeroed when UpdateLife starts, when the
    /// same skill is refreshed, and when the period ends.
    /// </summary>
    private float usedLifeTime;
    /// <summary>
    /// Holds one GameObject per EffectType. Entries are added and never removed here, so every
    /// later play of that type reuses the stored object.
    /// </summary>
    private Dictionary<EffectType, GameObject> effectObject = new Dictionary<EffectType, GameObject>();

    public void UpdateInformation(SkillModel info)
    {
        // Updates are dropped while cooling down, which keeps the current model and timers intact.
        if (info == null||coolDowning)
        {
            return;
        }
        //如果技能管理中没有相同的技能或者已用时间大于持续时间，直接赋值
        if (information == null || info.getId() != information.getId() || usedLifeTime >= persistTime)
        {
            // Taken when no model is held, the id differs, or the last period has run out. Because
            // UpdateLife zeroes both timers at the end, 0 >= 0 holds and the next model is always
            // adopted fresh.
            information = info;
            persistTime = info.getLeftTime();
            initLifeTime = info.getLeftTime();
            information.setOwner(info.getOwner());
        }
        //如果技能管理中有相同的技能
        else if (info.getId() == information.getId())
        {
            //刷新使用时间
            usedLifeTime = 0;
            //关闭所以的特效
            CloseAllEffect();

            //除了磁铁类技能，创建新的效果
            if (info.getId()!=GameAssetPool.MangetSkillId)
            {
                // A same-id refresh zeroes usedLifeTime, so the running UpdateLife loop counts the
                // full persistTime again. The magnet skill is excluded from replaying the Life
                // effect.
                PlayEffect(information.getEffectParent(), information.getPositionSkill(),Quaternion.identity,EffectType.Life,persistTime);
            }
            
        }
    }

    public void CloseAllEffect()
    {
        // Objects are only deactivated, not removed from the cache, so PlayEffect can reactivate
        // them later.
        if (effectObject.Count != 0)
        {
            foreach (GameObject go in effectObject.Values)
            {
                go.SetActive(false);
            }
        }
    }

    public void StartTime()
    {
        // A cooldown blocks restarting. A running life coroutine is stopped by name so that the
        // period restarts from zero instead of two loops running at once.
        if (coolDowning)
        {
            return;
        }
        if (persistLife)
        {
            StopCoroutine("UpdateLife");
        }
        if (information == null)
        {
            return;
        }
        // With persistTime 0 no coroutine starts, so StartPersistLife and EndPersistLife never
        // fire.
        if (persistTime > 0)
        {
            StartCoroutine("UpdateLife");
        }
    }

    /// <summary>
    /// Counts up to time but reports getCd() minus elapsed as the remaining value. With getCd 5,
    /// after 2 s UpdateCooldDown receives 3. coolDowning stays true for the whole run.
    /// </summary>
    private IEnumerator UpdateCD(float time)
    {
        StartCoolDown();
        float counter = 0;
        coolDowning = true;
        while (counter < time)
        {
            counter += Time.deltaTime;
            cdCounter = counter;
            UpdateCooldDown(information.getCd() - counter);
            yield return null;
        }
        coolDowning = false;
        cdCounter = 0;
        EndCoolDown();
    }

    /// <summary>
    /// Both persistTime and usedLifeTime are read every frame, so refreshes and subclass changes to
    /// persistTime take effect while the loop runs. Paused frames do not count: with persistTime 6,
    /// after 2.5 unpaused seconds UpdatePersistLife gets 3.5.
    /// </summary>
    private IEnumerator UpdateLife() {
        StartPersistLife();
        persistLife = true;
        usedLifeTime = 0;
        while (usedLifeTime < persistTime) {
            if (GamePlay.main.gameStatus != GameStatusEnum.Pause) {
                usedLifeTime += Time.deltaTime;
                UpdatePersistLife(persistTime - usedLifeTime);
            }
            yield return null;
        }
        // Timers and persistLife are cleared before EndPersistLife, so the hook sees the period as
        // already over.
        persistTime = 0;
        usedLifeTime = 0;
        persistLife = false;
        EndPersistLife();
    }

    public virtual void StartCoolDown()
    {
    }

    public virtual void StartPersistLife()
    {

    }

    public virtual void PlayStartEffect()
    {

    }

    //关闭技能
    public virtual void Release()
    {
    }

    public virtual void UpdatePersistLife(float leaveTime)
    {

    }

    public virtual void UpdateCooldDown(float leaveTime)
    {

    }

    public virtual void EndCoolDown()
    {
        if (!coolDowning && !persistLife)
        {
        }
    }

    public virtual void EndPersistLife()
    {
        if (!persistLife)
        {
            
        }
    }

    public void PlayEffect()
    {
    }

    public void PlayEffect(Vector3 pos)
    {
        // Uses the model's owner as the parent.
        PlayEffect(information.getOwner(), pos, Quaternion.identity);
    }

    public void PlayEffect(Quaternion rot)
    {
        PlayEffect(information.getOwner(), Vector3.zero, rot);
    }

    public void PlayEffect(Transform parent)
    {
        PlayEffect(parent, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// Always uses effect index 0 under the Life key. On reuse only the lifetime and active state
    /// change; the parent, position and rotation arguments are ignored.
    /// </summary>
    public void PlayEffect(Transform parent, Vector3 position, Quaternion rotation)
    {
        if (information == null || information.getEffectList() == null || information.getEffectList().Length == 0)
        {
            return;
        }
        //播放持续型特效时
        if (effectObject.ContainsKey(EffectType.Life))
        {
            effectObject[EffectType.Life].GetComponent<DestroySelf>().lifeTime = persistTime;
            effectObject[EffectType.Life].SetActive(true);
            return;
        }

            GameObject go = GameAssetPool.GetInstance().ActivateEffect(information.getEffectList()[0], parent, position, rotation, persistTime);
            if (go != null)
            {
                effectObject.Add(EffectType.Life, go);
            }

    }

    /// <summary>
    /// The effect list is indexed by (int)type, so it must hold an entry at that index. The length
    /// check only rules out an empty list.
    /// </summary>
    public void PlayEffect(Transform parent, Vector3 position, Quaternion rotation,EffectType type,float time){
        if (information == null || information.getEffectList() == null || information.getEffectList().Length == 0) 
        {
            return;
        }
        //播放持续型特效时
        if (effectObject.ContainsKey(type))
        {
            effectObject[type].GetComponent<DestroySelf>().lifeTime = time;
            effectObject[type].SetActive(true);
            return;
        }


        GameObject go = GameAssetPool.GetInstance().ActivateEffect(information.getEffectList()[(int)type], parent, position, rotation, time);
        if (go != null)
        {
            effectObject.Add(type, go);
        }
        
    }

    /// <summary>
    /// Unlike PlayEffect, reuse also moves the cached object to the given local pose, and a new
    /// instance lives for getLeftTime rather than persistTime.
    /// </summary>
    public virtual void PlayBossEffect(Transform parent, Vector3 position, Quaternion rotation){
        if (information == null || information.getEffectList() == null || information.getEffectList().Length == 0)
        {
            return;
        }
        //播放持续型特效时
        if (effectObject.ContainsKey(EffectType.Life))
        {
            effectObject[EffectType.Life].GetComponent<DestroySelf>().lifeTime = persistTime;
            effectObject[EffectType.Life].transform.localPosition = position;
            effectObject[EffectType.Life].transform.localRotation = rotation;
            effectObject[EffectType.Life].SetActive(true);
            return;
        }

        GameObject go = GameAssetPool.GetInstance().ActivateEffect(information.getEffectList()[0], parent, position, rotation, information.getLeftTime());
        if (go != null)
        {
            effectObject.Add(EffectType.Life, go);
            effectObject[EffectType.Life].SetActive(true);
        }

    }

    public void PlayAudio(int audioId)
    {
        // A non-empty audio list is required, but the clip is looked up by the audioId argument,
        // not taken from the list.
        if (information == null || information.getAudioList() == null || information.getAudioList().Length == 0)
        {
            return;
        }
        AudioClip ac = GameAssetPool.GetInstance().GetAudioClip(audioId);
        MusicManager.GetInstance().PlayAudio(ac);
    }

    public void PlayAudio(int audioId,bool isLoop){
        if (information == null || information.getAudioList() == null || information.getAudioList().Length == 0)
        {
            return;
        }
        AudioClip ac = GameAssetPool.GetInstance().GetAudioClip(audioId);
        // Goes to the effect-audio channel with a loop flag; StopAudio stops that same channel.
        MusicManager.GetInstance().PlayEffectAudio(ac, isLoop);
    }

    public void StopAudio(){
        MusicManager.GetInstance().StopEffectAudio();
    }
}
