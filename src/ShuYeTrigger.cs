/*
 * On hero entry, shows or hides the shuYe object according to shuYeType, and does nothing when
 * game performance is Low.
 */
using UnityEngine;

public class ShuYeTrigger : MonoBehaviour {

	public ShuYeType shuYeType;
	public GameObject shuYe;

	void OnTriggerEnter (Collider other)
	{

		if (other.CompareTag (HeroController.HERO)&&GamePlay.main.gamePerformance!=GamePerformanceEnum.Low) {
			switch (shuYeType) {
			case ShuYeType.Start:
				shuYe.SetActive (true);
				break;
			case ShuYeType.Stop:
				shuYe.SetActive (false);
				break;
			}
		}
	}

}
