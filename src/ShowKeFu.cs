/*
 * On start, hides the EGame transform and shows the Normal one.
 */
using UnityEngine;

public class ShowKeFu : MonoBehaviour {

    public Transform EGame;
    public Transform Normal;

	void Start () {
        EGame.gameObject.SetActive(false);
        Normal.gameObject.SetActive(true);
	}
	
}
