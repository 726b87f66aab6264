/*
 * Counts frames in Update. Once updateInterval real seconds have passed, it stores frames divided
 * by elapsed time in the static myFps. For example, 30 frames over 0.5 s gives 60.
 */
using UnityEngine;

/// <summary>
/// 帧率：每 updateInterval 秒（不受 timeScale 影响）算一次
/// </summary>
public class FPS : MonoBehaviour {

	public static float myFps;
	public float updateInterval = 0.5f;

	private float lastInterval;
	private int frames;

	void Start() {
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	void Update() {
		frames++;
		float now = Time.realtimeSinceStartup;
		if (now >= lastInterval + updateInterval) {
			myFps = frames / (now - lastInterval);
			frames = 0;
			lastInterval = now;
		}
	}
}
