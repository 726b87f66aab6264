/*
 * Sets its animator's playback speed to tieMaoSpeed, 0.8 by default, once at Start.
 */
using UnityEngine;

public class TieMaoController : MonoBehaviour {

    public Animator tieMao;
    public float tieMaoSpeed = 0.8f;
	// Use this for initialization
	void Start () {
        StartRun();
    }

    void StartRun()
    {
        tieMao.speed = tieMaoSpeed;
    }
}
