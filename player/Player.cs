using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Unity player's part and no more: the settings, the first scene's objects with the fields the scene wires, then
/// frames at 1/60 s until the "Menu" level is loaded.
/// Settings: GAME_DATA_PATH (the save folder, default ./data), GAME_SERVER_URL (the game server, default this machine's
/// http://127.0.0.1:8787/, where the server stand-in listens), GAME_DEVICE_ID (the device id, default a hash of the
/// machine name).
/// </summary>
public static class Player
{
    public const string FirstLevel = "Loading";

    public static int Main()
    {
        string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        NetworkUtil.HTTP_SERVER_URL = string.IsNullOrEmpty(url) ? "http://127.0.0.1:8787/" : url;
        Debug.Log("Data folder " + Application.persistentDataPath + ", game server " + NetworkUtil.HTTP_SERVER_URL);
        LoadFirstScene();
        for (int frame = 0; Application.loadedLevelName != "Menu"; frame++)
        {
            if (frame == 60 * 120)
            {
                Debug.LogError("The Menu level was not reached in 120 s");
                return 1;
            }
            Engine.Frame(1f / 60f);
        }
        Application.Quit();
        return 0;
    }

    /// <summary>The first scene: the logo and loading screen and the kept singletons.</summary>
    public static Loading LoadFirstScene()
    {
        Application.SetFirstLevel(FirstLevel);
        new GameObject("LoadingController").AddComponent<LoadingController>();
        new GameObject("AndroidSDKManager").AddComponent<AndroidSDKManager>();
        new GameObject("DataEyeEvent").AddComponent<DataEyeEvent>();
        new GameObject("DailyQuestController").AddComponent<DailyQuestController>();
        GameObject music = new GameObject("MusicManager");
        music.SetActive(false);
        MusicManager musicManager = music.AddComponent<MusicManager>();
        musicManager.audioSource = AudioSource("audioSource");
        musicManager.bgSource = AudioSource("bgSource");
        musicManager.effectSource = AudioSource("effectSource");
        musicManager.heroSource = AudioSource("heroSource");
        musicManager.audioClips = Array.ConvertAll(Enum.GetNames(typeof(BGMType)), n => (AudioClip)Resources.Load("Audio/" + n, typeof(AudioClip)));
        // The one-shot sources: none yet, and the prefab each new one is made from.
        musicManager.myAudioSourceGameObjectList = new List<GameObject>();
        GameObject oneShot = new GameObject("AudioSourcePrefab");
        oneShot.SetActive(false);
        oneShot.AddComponent<AudioSource>();
        oneShot.AddComponent<DestroyAudioSourceController>();
        musicManager.AudioSourcePrefab = Engine.Prefab(oneShot);
        music.SetActive(true);

        GameObject ui = new GameObject("UI Root");
        ui.SetActive(false);
        Loading loading = ui.AddComponent<Loading>();
        loading.ourLogGameObjcet = Child(ui, "OurLogo");
        loading.loadingGameObjcet = Child(ui, "Loading");
        loading.tipsLabel = Child(loading.loadingGameObjcet, "TipsLabel").AddComponent<UILabel>();
        loading.progressLabel = Child(loading.loadingGameObjcet, "ProgressLabel").AddComponent<UILabel>();
        loading.progressBar = Child(loading.loadingGameObjcet, "ProgressBar").AddComponent<UIProgressBar>();
        loading.progressSprite = Child(loading.progressBar.gameObject, "Foreground").AddComponent<UISprite>();
        ui.SetActive(true);
        return loading;
    }

    static AudioSource AudioSource(string name)
    {
        return new GameObject(name).AddComponent<AudioSource>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
