/*
 * Hides its own GameObject lifeTime seconds after each time it is enabled.
 */
using UnityEngine;

public class BossComingComponent : MonoBehaviour {

    public float lifeTime = 1f;

    void OnEnable() {
        Invoke("HideGameObject", lifeTime);
    }
    private void HideGameObject() {
        gameObject.SetActive(false);
    }

}
