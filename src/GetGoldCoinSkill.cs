/*
 * Plays the coin effect half a unit above and one unit forward of the effect parent unless
 * performance is Low, and always plays the skill audio, whose id is parsed from a string.
 */
using UnityEngine;


public class GetGoldCoinSkill : GameBaseSkill {

	private Vector3 point = new Vector3(0,0.3f,0);

	public override void Release () {
		if(GamePlay.main.gamePerformance != GamePerformanceEnum.Low){
			PlayEffect(information.getEffectParent(),point + Vector3.forward,Quaternion.identity);
		}
		PlayAudio(int.Parse(information.getAudio()));
	}

}
