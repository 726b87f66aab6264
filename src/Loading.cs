/*
 * Runs the first loading screen. A logo shows for myLoadingWaitingTime seconds, then the loading
 * view appears and LoadingController loads network data. When that is done, StartLoadingSence
 * loads the Menu scene asynchronously while Update shows its progress.
 */
using UnityEngine;
using System.Collections;
using System;

public class Loading : MonoBehaviour
{
    public UILabel tipsLabel;
    public UILabel progressLabel;
    public UISprite progressSprite;
    public UIProgressBar progressBar;
    AsyncOperation asyOpera;
    private string loadingLevel;
    private int progress;
    private bool isLoading;
    public GameObject loadingGameObjcet;
    public GameObject ourLogGameObjcet;
    public int progressBarSize = 337;
    public int linJieDian = 99;
    private bool isStartLoadingScene = true;
    // Use this for initialization
    void Start()
    {
        ourLogGameObjcet.SetActive(true);
        loadingGameObjcet.SetActive(false);
        StartCoroutine("StartGame");
    }

    public float myLoadingWaitingTime = 4f;   
    private IEnumerator StartGame()
    {
        yield return new WaitForSeconds(myLoadingWaitingTime);
        ourLogGameObjcet.SetActive(false);
        loadingGameObjcet.SetActive(true);
        LoadingController.Instance.LoadingNetWorkData(StartLoadingSence);
    }

    void StartLoadingSence()
    {
        StartCoroutine(LoadingScene());
    }
    private IEnumerator LoadingScene()
    {
        yield return new WaitForEndOfFrame(); //必须等新loading界面有了之后再加载，否则会一直黑屏  
        isLoading = true;
        asyOpera = Application.LoadLevelAsync("Menu");        
        yield return asyOpera;
        isLoading = false;
    }

    void Update()
    {
        if (isLoading)
        {
            // Adds 0.1 to the raw progress, so the label runs up to 100% as Unity's progress nears
            // its end; for example, raw 0.45 shows 55%. Update reads asyOpera only while isLoading
            // is true, which is after it has been assigned.
            progressLabel.text = System.Math.Floor((double)((asyOpera.progress + 0.1f) * 100f)) + "%";

            // The fill sprite stays hidden while raw progress is below 0.1, that is, while the bar
            // would read under 20%.
            if (asyOpera.progress < 0.1f)
            {
                progressSprite.gameObject.SetActive(false);
            }
            else
            {
                progressSprite.gameObject.SetActive(true);
            }

            progressBar.value = asyOpera.progress + 0.1f;
        
        }
    }
}
