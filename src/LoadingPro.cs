/*
 * Drives the loading screen shown during SwitchLevel. It shows a random tip, asks
 * LoadingController to load the stored target scene, and each frame shows that load's progress.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoadingPro : MonoBehaviour
{
    public UILabel tipsLabel;
    public UILabel progressLabel;
    public UISprite progressSprite;    
    private bool isLoading;
    public UIProgressBar progressBar;
    public int progressBarSize = 337;
    
    // Use this for initialization
    void Start()
    {
        UpdateTips();
        StartLoadingSence();
    }

    void StartLoadingSence()
    {
        StartCoroutine(LoadingScene());
    }
    
    //显示小贴士
    void UpdateTips()
    {
        TipsModel tips = ConfigContext.GetInstance().GetRandomTips();
        tipsLabel.text = tips.getText();
    }

    private IEnumerator LoadingScene()
    {
        isLoading = true;
        LoadingController.Instance.LoadSecens();
        yield return null;
    }

    void Update()
    {
        if (isLoading)
        {
            // Same display as Loading: 0.1 is added to the raw progress, so raw 0.45 shows 55%,
            // and the fill sprite is hidden below raw 0.1. asyOpera is assigned inside LoadSecens,
            // before Update first runs with isLoading set.
            progressLabel.text = System.Math.Floor((double)((LoadingController.Instance.asyOpera.progress+0.1f)*100f)) + "%";

            if (LoadingController.Instance.asyOpera.progress < 0.1f)
            {
                progressSprite.gameObject.SetActive(false);
            }
            else
            {
                progressSprite.gameObject.SetActive(true);
            }
            progressBar.value = LoadingController.Instance.asyOpera.progress + 0.1f;
        }


    }
}
