/*
 * Holds a scene-ordered array of light-map textures and records which scene id and texture are
 * current. Other scripts reach the last-awoken instance through the static getter.
 */
using UnityEngine;

/// <summary>
/// 按场景换光照贴图：场景id从1开始，lightMaps 按场景顺序放
/// </summary>
public class LightMapInit : MonoBehaviour {

	public Texture2D[] lightMaps;
	public Texture2D nowLightMap;
	public int nowSceneId;

	private static LightMapInit instance = null;
	public static LightMapInit getInstance() {
		return instance;
	}

	void Awake() {
		instance = this;
	}

	public void ChangeLightMap(int sceneId) {
		// Ids outside 1..Length leave both current values unchanged. For example, with 3 maps, id
		// 3 picks lightMaps[2].
		if (sceneId < 1 || sceneId > lightMaps.Length) {
			return;
		}
		nowSceneId = sceneId;
		nowLightMap = lightMaps[sceneId - 1];
	}
}
