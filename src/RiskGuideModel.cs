/*
 * Lazily created singleton that implements RiskGuideModelRemote explicitly, so its methods are
 * reachable only through that interface. Guidance is allowed for levels 0 to 9, and completion is
 * a flag of 1 in EncryptedPlayerPrefs, read as 0 when absent.
 */
using UnityEngine;

public class RiskGuideModel:RiskGuideModelRemote
{
	private  const string isFinishRiskGuideID  = "riskguide";
	private const int defaultnotfinishRiskGuide = 0;
	private const int finishFlag = 1;

	private static RiskGuideModel  instance;
	
	private RiskGuideModel()
	{}

	bool RiskGuideModelRemote.IsCanGuide(int currentRiskLevel)
	{
		if(currentRiskLevel<0)
			return false;
		return currentRiskLevel<=9;
	}

	bool RiskGuideModelRemote.IsGuideFinish()
	{
		return EncryptedPlayerPrefs.GetInt (isFinishRiskGuideID,defaultnotfinishRiskGuide) == finishFlag;
	}

	void RiskGuideModelRemote.FinishGuideAndSave()
	{
		EncryptedPlayerPrefs.SetInt (isFinishRiskGuideID,finishFlag);
	}
	
	public static RiskGuideModel GetInstance()
	{
		if(instance == null)
		{
			instance = new RiskGuideModel ();
		}
		return instance;
	}
}
