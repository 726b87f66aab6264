/*
 * Keeps a static reference to the latest instance to wake, and replays starFlash by turning it off
 * and then on.
 */
using UnityEngine;

public class StarFlashAnimationEvent : MonoBehaviour
{
	#region private field
	
	private static StarFlashAnimationEvent instance;
	
	#endregion

	public GameObject starFlash;

	public static StarFlashAnimationEvent GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	public void PlayStarFlash()
	{
		starFlash.SetActive(false);
		starFlash.SetActive(true);
	}
}
