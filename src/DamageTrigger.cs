/*
 * When the hero enters, deals one point of hurt through the hero controller and, if a statue is
 * linked, deactivates it.
 */
using UnityEngine;

public class DamageTrigger : MonoBehaviour
{
    public ItemSpawn statue;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            PlayerSession.getInstance().heroController.OnHeroWithHurt(1);
            if(statue != null)
            {
                statue.setMyActive(false);
            }

        }
    }
}
