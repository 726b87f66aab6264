/*
 * Sets the hero's gravity to 120 when a collider tagged as the hero enters.
 */
using UnityEngine;

public class JumpHeightTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(GameTagEnum.HERO.ToString()))
        {
            PlayerSession.getInstance().heroMoveController.setHeroGravity(120f);
        }
    }
}
