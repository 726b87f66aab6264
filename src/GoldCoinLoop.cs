/*
 * Loops the object's animation, starting it count seconds after each enable and stopping it on
 * disable.
 */
using UnityEngine;

public class GoldCoinLoop : MonoBehaviour {
	
	public float count;
	
	void Awake()
	{
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
	}
	// Use this for initialization
	void Start () {
		
	}
	void OnDisable()
	{
		GetComponent<Animation>().Stop();
	}
	
	void OnEnable()
	{
		Invoke("playAnimation",count);
	}
	
	void playAnimation()
	{
		GetComponent<Animation>().Play();
	}
}
