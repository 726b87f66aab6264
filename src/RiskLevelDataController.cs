/*
 * Drives the in-game challenge HUD from the RiskLevelController singleton. Each LateUpdate while a
 * level runs, it ticks UpdateData and then redraws either the BossWar timer or the star progress
 * bar. When three stars are reached with the hero alive, it stops the run and schedules
 * RisklevelOver after 1.5 seconds. That pauses play and runs the finish sequence, and 2 seconds
 * later ShowPop resumes play and shows the result popup. InitUI reads the model loaded by
 * InitRiskLevel, so it must run after that call.
 */
using UnityEngine;

public class RiskLevelDataController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so GetInstance returns null before any instance wakes, and the last instance
    /// to wake replaces earlier ones.
    /// </summary>
    private static RiskLevelDataController instance = null;

    public UISprite progress;
    public GameObject progressGameObject;

    public UILabel bossWarTimeLabel;
    public GameObject bossWarGameObject;

    public UILabel star_One_Desc;
    public UILabel star_Two_Desc;
    public UILabel star_Three_Desc;

    public GameObject[] starAnimation;

    public UILabel nowGetValue;

    private int starOneInt = 0;
    private int starTwoInt = 0;
    private int starThreeInt = 0;

    //这个地方根据能量条的图片写死的
    private float starOne = 0.374f;
    /// <summary>
    /// These are the bar fill fractions where the star marks sit, and ChangeUI maps counts linearly
    /// between them.
    /// </summary>
    private float starTwo = 0.68f;
    private float starThree = 1f;

    public static RiskLevelDataController GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
    }

    private void LateUpdate()
    {
        if (RiskLevelController.GetInstance().isStart)
        {
			RiskLevelController.GetInstance().UpdateData();
			if (RiskLevelController.GetInstance().getFinishStarCount() >= 3 && PlayerSession.getInstance().heroController.heroLiveStatus == HeroLiveStatus.Live)
			{
				// Clearing isStart first stops this branch from scheduling again on later frames,
				// and CancelInvoke drops any call still pending.
				RiskLevelController.GetInstance().isStart = false;
				CancelInvoke("RisklevelOver");
				Invoke("RisklevelOver",1.5f);
			}
			ChangeUI();
        }
    }

	private void RisklevelOver()
	{
        GamePlay.main.gameStatus = GameStatusEnum.Pause;
        RiskLevelController.GetInstance().RiskLevelFinish();
		CancelInvoke("ShowPop");
		Invoke("ShowPop", 2);
	}

	private void ShowPop()
	{
        GamePlay.main.gameStatus = GameStatusEnum.Start;
		PlayerSession.getInstance().IsShowUIPanel = false;
		PopViewGamePlayControl.getInstance().ShowRiskLevelPop();
	}

    public void InitUI()
    {
        if (RiskLevelController.GetInstance().nowRiskLevelType == RiskLevelType.BossWar)
        {
            bossWarGameObject.SetActive(true);
            progressGameObject.SetActive(false);
        }
        else
        {
            bossWarGameObject.SetActive(false);
            progressGameObject.SetActive(true);
            RiskLevelModel model = RiskLevelController.GetInstance().GetRiskLevelModel();
            star_One_Desc.text = model.getStar_One() + model.getEndStr();
            star_Two_Desc.text = model.getStar_Two() + model.getEndStr();
            star_Three_Desc.text = model.getStar_Three() + model.getEndStr();

            starOneInt = model.getStar_One();
            starTwoInt = model.getStar_Two();
            starThreeInt = model.getStar_Three();

            // Starts the bar almost empty and hides every star effect until ChangeUI reaches each
            // threshold.
            progress.fillAmount = 0.001f;
            for (int i = 0; i < starAnimation.Length; i++)
            {
                starAnimation[i].SetActive(false);
            }
        }
    }

    private void ChangeUI()
    {
        if (RiskLevelController.GetInstance().nowRiskLevelType == RiskLevelType.BossWar)
        {
            bossWarTimeLabel.text = RiskLevelController.GetInstance().GetUseTime().ToString() + "秒";
        }
        else
        {
            int statusInt = RiskLevelController.GetInstance().GetValueCountCount();
            // The fill is piecewise linear. For example, with thresholds 10/20/30, a count of 5
            // fills 0.374*0.5=0.187, a count of 15 fills 0.374+0.306*0.5=0.527, and 30 or more
            // fills 1.
            if (statusInt < starOneInt)
            {
                progress.fillAmount = starOne * (statusInt / (float)starOneInt);
            }
            else if (statusInt >= starOneInt && statusInt < starTwoInt)
            {
                // Each star effect is switched on once and stays on, so starAnimation needs at
                // least three entries.
                if (!starAnimation[0].activeSelf)
                {
                    starAnimation[0].SetActive(true);
                }
                progress.fillAmount = starOne + (starTwo - starOne) * ((statusInt - starOneInt) / (float)(starTwoInt - starOneInt));
            }
            else if (statusInt >= starTwoInt && statusInt < starThreeInt)
            {
                if (!starAnimation[1].activeSelf)
                {
                    starAnimation[1].SetActive(true);
                }
                progress.fillAmount = starTwo + (starThree - starTwo) * ((statusInt - starTwoInt) / (float)(starThreeInt - starTwoInt));
            }
            else if (statusInt >= starThreeInt)
            {
                if (!starAnimation[2].activeSelf)
                {
                    starAnimation[2].SetActive(true);
                }
                progress.fillAmount = starThree;
            }
			nowGetValue.text = statusInt.ToString();
			// The value label rides along the bar: a fill of 0 puts it at local y 10, and a full
			// bar puts it at y 330.
			float nowPosition = 10f + 320 * progress.fillAmount;
			nowGetValue.gameObject.transform.localPosition = new Vector3(nowGetValue.gameObject.transform.localPosition.x, nowPosition,
				nowGetValue.gameObject.transform.localPosition.z);
        }
    }
}
