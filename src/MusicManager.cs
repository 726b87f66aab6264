/*
 * Central audio player kept across scene loads and reached through the static instance set in
 * Awake. It routes sounds to separate channels. bgSource loops background music picked from
 * audioClips, effectSource and heroSource play effects and hero voices, audioSource plays UI and
 * voice clips, and pooled prefab objects play overlapping one-shot voices. Background music is
 * gated by the IsPlayAudio setting and most other playback by IsPlayVoice, each needing the value
 * 1. audioSourceList, filled in Start with the four fixed sources, is what CloseAllAudioSource and
 * OpenAllAudioSource act on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameTypeEnumRegistration;

public class MusicManager : MonoBehaviour
{

    public AudioSource audioSource;               //Drag a reference to the audio source which will play the music.
    public AudioSource bgSource;
    public AudioSource effectSource;
    public AudioSource heroSource;
    public AudioClip[] audioClips;
    public GameObject AudioSourcePrefab;
    public List<AudioSource> audioSourceList = null;
    public List<GameObject> myAudioSourceGameObjectList;

    /// <summary>
    /// Assigned in every Awake, so a second MusicManager that wakes replaces the first as the
    /// instance.
    /// </summary>
    private static MusicManager musicManager = null;

    private static int obstructsVoiceId = 14090;    //"加速通道!"语音id

    /// <summary>
    /// The list must exist before Start adds the four sources. Only this object and the audioSource
    /// and bgSource objects are marked to survive scene loads.
    /// </summary>
    void Awake()
    {
        musicManager = this;
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(audioSource.gameObject);
        DontDestroyOnLoad(bgSource.gameObject);
        this.audioSourceList = new List<AudioSource>();
    }

    public GameObject GetMusicGameObject()
    {
        return this.gameObject;
    }

	public static MusicManager GetInstance () {
		return musicManager;
	}

    void Start()
    {
        AddAudioSourceToMusicManager(this.audioSource);
        AddAudioSourceToMusicManager(this.bgSource);
        AddAudioSourceToMusicManager(this.effectSource);
        AddAudioSourceToMusicManager(this.heroSource);
    }


    public void RemoveAudioSourceFromManager(AudioSource source)
    {
        this.audioSourceList.Remove(source);
    
    }

    public void AddAudioSourceToMusicManager(AudioSource source)
    {
        this.audioSourceList.Add(source);
    }

    /// <summary>
    /// Sets volume to 0 here and to 1 in OpenAllAudioSource, which discards levels set by
    /// OnChangeVolume or OnChangeVoiceVolume. Pooled one-shot objects are not in the list and are
    /// unaffected.
    /// </summary>
    public void CloseAllAudioSource()
    {
        for (int i = 0; i < this.audioSourceList.Count; i++)
        {
            this.audioSourceList[i].volume = 0;
        }
    
    }

    public void OpenAllAudioSource()
    {
        for (int i = 0; i < this.audioSourceList.Count; i++)
        {
            this.audioSourceList[i].volume = 1;
        }
    }

    /// <summary>
    /// Plays the selected hero's boss-start voice on effectSource, replacing whatever that channel
    /// was playing.
    /// </summary>
    public void PlayBossStartVoice()
    {
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            HeroModel movieerHero = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId);
            AudioClip audioClip = GameAssetPool.GetInstance().GetAudioClip(movieerHero.getBossStartVoiceId());
            GetInstance().PlayEffectAudio(audioClip, false);
        }
    }
    /// <summary>
    /// 播放发呆声音
    /// </summary>
    public void PlayBossCatchButNotCatchedVoice(int bossId)
    {
            HeroModel movieerHero = ConfigContext.GetInstance().GetHeroByID(bossId);
            AudioClip audioClip = GameAssetPool.GetInstance().GetAudioClip(movieerHero.getHiAudioId());
			PlayMyAudioAtPoint(audioClip);
    }
    public void PlayBossCatchedVoice(int bossId)
    {
			HeroModel movieerHero = ConfigContext.GetInstance().GetHeroByID(bossId);
        AudioClip audioClip = GameAssetPool.GetInstance().GetAudioClip(movieerHero.getJumpAudioId());
			PlayMyAudioAtPoint(audioClip);
    }
    /// <summary>
    /// Uses the same boss-start voice id as PlayBossStartVoice, but for the given hero and on the
    /// audioSource channel, with PlayAudio's voice setting check.
    /// </summary>
    public void PlayBossWarBossVoice(int heroId)
    {
        HeroModel movieerHero = ConfigContext.GetInstance().GetHeroByID(heroId);
        AudioClip audioClip = GameAssetPool.GetInstance().GetAudioClip(movieerHero.getBossStartVoiceId());
        PlayAudio(audioClip);
		
    }
    /// <summary>
    /// 根据ID播放声音 
    /// </summary>
    /// <param name="audioId"></param>
    public void PlayAudioById(int audioId)
    {
        AudioClip audio = GameAssetPool.GetInstance().GetAudioClip(audioId);
			PlayMyAudioAtPoint(audio);
    }

	/// <summary>
	/// Each call takes a free pooled object, so several clips can overlap. The object's
	/// DestroyAudioSourceController is given the clip length; the object becomes reusable once it
	/// is inactive again.
	/// </summary>
	public void PlayMyAudioAtPoint(AudioClip clip)
	{

		if (PlayerSession.getInstance ().PlayerInfo.IsPlayVoice == 1) {
			GameObject myAudioSource = GetMyAudioSource();
			myAudioSource.transform.parent = this.transform;
			myAudioSource.transform.localPosition = Vector3.zero;
			myAudioSource.SetActive(true);
			myAudioSource.GetComponent<AudioSource>().PlayOneShot(clip,1);
			myAudioSource.GetComponent<DestroyAudioSourceController>().HideMySelfWaitTime(clip.length);

		}

	}

	/// <summary>
	/// Linear search for the first inactive pooled object. When all are active, a new prefab
	/// instance is added, so the pool grows to the largest number of voices played at once.
	/// </summary>
	private GameObject GetMyAudioSource()
	{
		for (int i = 0; i < myAudioSourceGameObjectList.Count; i++)
		{
			if(!myAudioSourceGameObjectList[i].activeSelf){
				return myAudioSourceGameObjectList[i];
			}
		}

		GameObject gameObject = Instantiate(AudioSourcePrefab) as GameObject;
		myAudioSourceGameObjectList.Add (gameObject);
		return gameObject;
	}

	//Play the music with this function.
	public void OnPlayBGMusic()
	{
		ChangeBGMusic(BGMType.HomeBGM);
	}

    /// <summary>
    /// 播放背景换成对应声音
    /// </summary>
    /// <param name="type"></param>
    public void ChangeBGMusic(BGMType type)
    {
        // Index mapping is 0 battle, 1 home, 2 boss war and 3 loading, so audioClips needs at
        // least four entries. Other BGMType values leave the current music playing.
        switch (type)
        {
            case BGMType.BattleBGM:
                this.PlayBGAudio(audioClips[0]);
               break;
            case BGMType.HomeBGM:
                this.PlayBGAudio(audioClips[1]);
                break;
            case BGMType.BossWarBGM:
                this.PlayBGAudio(audioClips[2]);
                break;
            case BGMType.LoadingBGM:
                this.PlayBGAudio(audioClips[3]);
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// 播放特效音乐
    /// </summary>
    /// <param name="clip"></param>
    /// <param name="isLoop"></param>
    public void PlayEffectAudio(AudioClip clip,bool isLoop)
    {
        // Replaces effectSource's clip and restarts it. With isLoop true it keeps playing until
        // StopEffectAudio or another effect call stops it.
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            effectSource.loop = isLoop;
            effectSource.clip = clip;
            effectSource.Play();
        }
    }

    /// <summary>
    /// 播放特殊对象的声音
    /// </summary>
    /// <param name="clip"></param>
    public void PlaySpecialAudio(AudioClip clip)
    {
        // Plays at the hero's position without checking IsPlayVoice, through a temporary source
        // outside audioSourceList.
        AudioSource.PlayClipAtPoint(clip, PlayerSession.getInstance().heroController.gameObject.transform.position, 1.0f);
    }


    /// <summary>
    /// 使用特效通道播放一次特殊声效
    /// </summary>
    /// <param name="clip"></param>
    public void PlayEffectAudioOnce(AudioClip clip)
    {
        if (clip == null)
            return;
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            // Stopping first cuts off a looping clip started by PlayEffectAudio before the
            // one-shot plays.
            effectSource.Stop();
            effectSource.playOnAwake = false;
            effectSource.PlayOneShot(clip, 1);
        }
    }

    /// <summary>
    /// 使用角色发声通道播放一次语音
    /// </summary>
    /// <param name="clip"></param>
    public void PlayHeroAudio(AudioClip clip)
    {
        if (clip == null)
            return;
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            heroSource.Stop();
            heroSource.playOnAwake = false;
            heroSource.PlayOneShot(clip, 1);
        }
    }


    /// <summary>
    /// 设置AudioSource是否发声
    /// </summary>
    /// <param name="flag"></param>
    public void MuteAudioSource(bool flag)
    {
        // Only heroSource is muted; the other channels keep playing.
        heroSource.mute = flag;
    }

    

    public void StopEffectAudio()
    {
        effectSource.Stop();
    }

   public void PlayAudio(AudioClip clip)
   {
       if (clip == null)
           return;
       if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
       {
           // Clip 14025 is played as the source's own clip, so StopVoiceAudio can end it. Other
           // clips stop the channel and play as one-shots.
           if (clip.Equals(GameAssetPool.GetInstance().GetAudioClip(14025)))
           {
               audioSource.clip = clip;
               audioSource.Play();
           }
           else
           {
               audioSource.Stop();
               audioSource.playOnAwake = false;
               audioSource.PlayOneShot(clip, 1);
           }
       }
   }
   /// <summary>
   /// 背景音乐
   /// </summary>
   /// <param name="clip"></param>
   public void PlayBGAudio(AudioClip clip)
   {
       if (clip == null)
           return;
       // Unlike the voice channels, music is gated by IsPlayAudio.
       if (PlayerSession.getInstance().PlayerInfo.IsPlayAudio == 1)
       {
           bgSource.Stop();
           bgSource.loop = true;
           bgSource.playOnAwake = false;
           bgSource.clip = clip;
           bgSource.Play();
       }
   }

	public void PlayUIAudio(int audioId)
	{
		AudioClip audio = GameAssetPool.GetInstance().GetAudioClip(audioId);
		PlayAudio(audio);

	}

    public void StopBGAudio()
    {
        bgSource.Stop();
    }

    public void StopVoiceAudio()
    {
        audioSource.Stop();
    }
    

    public void OnChangeVolume()
    {
        bgSource.volume = PlayerSession.getInstance().GetMusicVolume();
    }

    public void OnChangeVoiceVolume()
    {
        // One voice volume drives three channels; bgSource follows only OnChangeVolume.
        audioSource.volume = effectSource.volume = heroSource.volume = PlayerSession.getInstance().GetVoiceVolume();
    }

	/// <summary>
	/// 播放 如何使用加速通道
	/// </summary>
	public void PlayObstructs()
	{
		AudioClip audio = GameAssetPool.GetInstance().GetAudioClip(obstructsVoiceId);
		PlayAudio(audio);
	
	}
}
