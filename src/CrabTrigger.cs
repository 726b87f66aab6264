/*
 * Tells the linked crab controller to start moving when a collider tagged as the hero enters.
 */
using UnityEngine;

public class CrabTrigger : MonoBehaviour
{
    public CrabController crabController;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            crabController.CrabMove();
        }
    }
}
