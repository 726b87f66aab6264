/*
 * Rebuilds the custom reward list each time the panel is enabled. It clears the grid's children,
 * then a coroutine instantiates one prefab per CustomModel from PlayerSession. Each prefab is
 * filled through UpdateUI, and the UIGrid is repositioned once all of them are added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// SDK后台参数（custom）奖励列表，每条一个 CustomParametersUI
/// </summary>
public class CustomParametersPanel : MonoBehaviour {

	public Transform panelParent;
	public GameObject customPrefab;

	/// <summary>
	/// Set in Awake, so GetInstance returns null before the first Awake and the latest woken
	/// instance after it.
	/// </summary>
	private static CustomParametersPanel _instance;

	void Awake() {
		_instance = this;
	}

	public static CustomParametersPanel GetInstance() {
		return _instance;
	}

	void OnEnable() {
		UpdateCustomParametersPanel();
	}

	public void UpdateCustomParametersPanel() {
		GameObjectUtil.DestroyChildren(panelParent);
		StartCoroutine(UpdateCustomModel(PlayerSession.getInstance().GetCustomList()));
	}

	IEnumerator UpdateCustomModel(List<CustomModel> models) {
		//等一帧，删掉的子物体先走
		yield return null;
		foreach (CustomModel model in models) {
			GameObject go = Instantiate(customPrefab) as GameObject;
			go.transform.parent = panelParent;
			go.transform.localScale = Vector3.one;
			go.GetComponent<CustomParametersUI>().UpdateUI(model);
		}
		panelParent.GetComponent<UIGrid>().Reposition();
	}
}
