/*
 * When the hero enters this trigger, it plays the clip set by audioType. A Hurt type then deals 1
 * damage and a Death type calls the wall-death path. Any other type only plays the sound.
 */
using UnityEngine;

public class MyColliderBox : MonoBehaviour
{

	public ColliderType colliderType;

	public AudioTypeEnum audioType=AudioTypeEnum.Iron;
	
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag (HeroController.HERO)) {
			PlayObstructsVoice ();
			if (colliderType == ColliderType.Hurt) {
				PlayerSession.getInstance ().heroController.OnHeroWithHurt (1);
			} 
			if (colliderType == ColliderType.Death) {
				PlayerSession.getInstance ().heroController.OnHeroMustDeadWithWall ();
			}
		}
	}
	
	private void PlayObstructsVoice()
	{
		// The enum value itself is used as the audio clip id.
		int obstructsId=(int)audioType;
		AudioClip clip=GameAssetPool.GetInstance().GetAudioClip(obstructsId);
		MusicManager.GetInstance().PlayAudio(clip);
	}
}
