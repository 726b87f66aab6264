/*
 * Starts the ox running once when the hero touches this trigger. isActive is cleared on each
 * enable, so a reused object can fire again. OnTriggerStay covers a hero who is already inside the
 * volume while isActive is still false. RaycastInspector logs and draws each frame whatever it
 * hits along world -Z within 80 units, for as long as isStartMove holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OxRunTrigger : MonoBehaviour {
    public OxController oxController;
    private bool isActive;
    bool isStartMove = true;

    // Use this for initialization
    void Start () {
	}

    private void OnEnable()
    {
        isActive = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            // Setting isActive here stops the following stay callbacks from calling StartRun a
            // second time.
            isActive = true;
            oxController.StartRun();
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag(HeroController.HERO)&&!isActive)
        {
            isActive = true;
            oxController.StartRun();
        }
    }

    IEnumerator RaycastInspector()
    {

        int layer = LayerMask.NameToLayer("Road");

        Debug.Log("layer->" + layer);

        while (isStartMove)
        {

            RaycastHit hitInfo;

            if (Physics.Raycast(transform.position, -Vector3.forward, out hitInfo, 80f, layer))
            {
                Debug.DrawLine(transform.position, hitInfo.point, Color.red, 1f);
                Debug.Log("hitInfo->" + hitInfo.transform.gameObject.name);
            }

            yield return null;

        }
    }
}
