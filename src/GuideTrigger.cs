/*
 * When the hero enters, asks the gameplay panel to show the guide for the configured arrow
 * direction.
 */
using UnityEngine;

public class GuideTrigger : MonoBehaviour
{
    public ArrowDirection direction;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            GamePlayPanelController.getInstance().ShowGuide(direction);
        }
    }
}
