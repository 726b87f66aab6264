using UnityEngine;

/// <summary>
/// 活动胜利的转盘：灯每闪过一格 circleTimes 加一，停在奖品上后 haveSelectPrize 为 true（由 AnimationEvent 设）
/// </summary>
public class ActivitySuccessPanel : MonoBehaviour {

	public int circleTimes;
	public bool haveSelectPrize;

	void OnEnable() {
		circleTimes = 0;
		haveSelectPrize = false;
	}
}
