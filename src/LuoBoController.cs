/*
 * Drops an object into place when the run starts and plays its landing feedback. Awake registers
 * the optional AudioSource with MusicManager and caches LuoBo's starting local position, and
 * MyDestroy unregisters the source. StartRun begins LuoBoDown. MyOnDisable restores the cached
 * position and stops the sound, so a later StartRun drops the object from the same height.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LuoBoController : DynamicController {
	private Vector3 luoBoPosition;
	public GameObject LuoBo;
	public AudioSource luoBoAudioSource;
	public float time = 2.5f;
	
	void Awake()
	{
		if (luoBoAudioSource != null) {
			MusicManager.GetInstance().AddAudioSourceToMusicManager(luoBoAudioSource);
		}
		luoBoPosition=LuoBo.transform.localPosition;
	}
	
	public override void MyDestroy ()
	{
		base.MyDestroy ();
		if (luoBoAudioSource != null) {
			MusicManager.GetInstance ().RemoveAudioSourceFromManager (luoBoAudioSource);
		}
	}
	
	public override void MyStart ()
	{
		base.MyStart ();
	}
	
	public override void StartRun ()
	{
		base.StartRun();
		StartDown();
	}
	
	public override void MyOnEnable ()
	{
		base.MyOnEnable ();
	}
	
	public override void MyOnDisable ()
	{
		base.MyOnDisable ();
		LuoBo.transform.localPosition = luoBoPosition;
		StopLuoBoVoice ();
	}
	
	public void StartDown(){
		StartCoroutine(LuoBoDown());
	}
	
	IEnumerator LuoBoDown(){
		float t = 0f;
		
		float luobo_y = LuoBo.transform.localPosition.y;
		float luobo_z = LuoBo.transform.localPosition.z;
		
		while(t <= time)
		{
			// y and z are lerped linearly from their starting values to 0 over time seconds, while
			// x is left unchanged. For example, with time 2.5 and a starting y of 10, y is 5 at t
			// 1.25.
			LuoBo.transform.localPosition = new Vector3(LuoBo.transform.localPosition.x , Mathf.Lerp(luobo_y , 0 , t/ time),Mathf.Lerp(luobo_z , 0 , t/ time));
			
			t += Time.deltaTime;
			yield return null;
		}
		Shake();
	}
	
	void Shake(){
		PlayDownItemEffect();
		StartLuoBoVoice();
		CameraController.Instance.Shake(0.2f);
	}
	
	private void StartLuoBoVoice(){
		
		if(luoBoAudioSource!=null&&PlayerSession.getInstance().PlayerInfo.IsPlayVoice==1)
			luoBoAudioSource.Play();
	}
	
	private void StopLuoBoVoice(){
		
		if(luoBoAudioSource!=null&&PlayerSession.getInstance().PlayerInfo.IsPlayVoice==1)
			luoBoAudioSource.Stop();
	}
}
