using UnityEngine;

public class LoadingPress : MonoBehaviour {
	private UITexture tex;
	private float x = 0.001f;
	// Use this for initialization
	void Start () {
		tex = gameObject.GetComponent<UITexture> ();

	}
	
	// Update is called once per frame
	void Update () {
		// Advances a fixed step each frame, not each second: at 60 fps that is about 0.06 per
		// second.
		x += 0.001f;
		tex.material.SetFloat ("_Progress",x);
	
	}
}
