/*
 * Checks whether an entering collider carries the hero tag, but the matching branch is empty.
 */
using UnityEngine;

public class CameraParentTrigger : MonoBehaviour
{

    public Transform heroGameObject;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(GameTagEnum.HERO.ToString()))
        {
        }
    }

}
