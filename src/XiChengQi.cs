/*
 * Shows or hides the assigned xichengqi object on request.
 */
using UnityEngine;

public class XiChengQi : MonoBehaviour {

	 public GameObject xichengqi;

    public void setXiChengQiActive(bool active) {
        xichengqi.SetActive(active);
    }
}
