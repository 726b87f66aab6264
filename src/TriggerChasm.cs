/*
 * A collapsing chasm. On hero entry chasm1 gets a Rigidbody so that physics drops it, the camera
 * shakes, the audio plays, and smoke emits unless performance is Low. OnDisable removes the
 * Rigidbody, restores chasm1's position and stops the smoke and sound for reuse. audioSource is
 * registered with MusicManager in Awake and removed again in OnDestroy.
 */
using UnityEngine;

public class TriggerChasm : MonoBehaviour {
	public GameObject chasm1;
	public ParticleSystem yan;
	public AudioSource audioSource;

    void Awake( ){
        if (audioSource!=null)
        {
			MusicManager.GetInstance ().AddAudioSourceToMusicManager (audioSource);
        }
    }

	void OnDestroy()
	{
		if (audioSource!=null)
		{
			MusicManager.GetInstance().RemoveAudioSourceFromManager(audioSource);
		}
	}

	void Start () {
		// Smoke stays off until the hero triggers the collapse.
		yan.enableEmission = false;
		
	}

    void OnDisable()
    {
        yan.enableEmission = false;
        // Removing the Rigidbody lets the next trigger add a fresh one, so chasm1 does not stay
        // under physics while pooled.
        Destroy(chasm1.GetComponent<Rigidbody>());
        chasm1.transform.localPosition = Vector3.zero;
		StopVoice ();
    }

    void OnTriggerEnter(Collider other){
		if (other.CompareTag (HeroController.HERO)) {
			chasm1.AddComponent<Rigidbody> ();
			CameraController.Instance.Shake (1f);
			StartVoice ();
			if (GamePlay.main.gamePerformance != GamePerformanceEnum.Low) {
				yan.enableEmission = true;
			}
		}
    }

	void StartVoice(){
		if (audioSource != null) {
			if (PlayerSession.getInstance ().PlayerInfo.IsPlayVoice == 1) {
				audioSource.Play ();
			}
		}
	}
	void StopVoice(){
		if (audioSource != null) {
			// Stop is also gated on IsPlayVoice, matching StartVoice.
			if (PlayerSession.getInstance ().PlayerInfo.IsPlayVoice == 1) {
				audioSource.Stop ();
			}
		}
	}
}
