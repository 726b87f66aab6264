/*
 * When the hero's collider enters this trigger, every DynamicObstruct in buckets has
 * setDynamicStatus(true) called on it.
 */
using UnityEngine;

public class BucketTrigger : MonoBehaviour {

    public DynamicObstruct[] buckets; 
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            for(int i=0;i<buckets.Length;i++)
            {
                buckets[i].setDynamicStatus(true);
            }
        }
    }
}
