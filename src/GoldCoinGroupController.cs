/*
 * Reactivates each coin in goldCoins whenever the object is enabled. If the array is empty, it is
 * filled from the object's children instead.
 */
using UnityEngine;

public class GoldCoinGroupController : MonoBehaviour
{
    public Transform[] goldCoins;

    private void Start()
    {

    }

    void OnEnable()
    {
        if (goldCoins.Length == 0)
        {
            goldCoins = GameObjectUtil.GetChildren(transform);
        }
        else
        {
            for (int i = 0; i < goldCoins.Length; i++)
            {
                goldCoins[i].gameObject.SetActive(true);
            }
        }
    }
}
