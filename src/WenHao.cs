using UnityEngine;

/// <summary>
/// A tap on this object shows wenhaoTips and a tap on close hides it. Extra taps change nothing.
/// </summary>
public class WenHao : MonoBehaviour {
	public GameObject wenhaoTips;
	public GameObject close;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(gameObject).onClick += Handler;
		UIEventListener.Get(close).onClick += CloseHandler;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void Handler (GameObject go) {
		wenhaoTips.SetActive(true);
	}
	
	private void CloseHandler (GameObject go) {
		wenhaoTips.SetActive(false);
	}
}
