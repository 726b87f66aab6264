/*
 * Resets a set of coins each time the group is re-enabled. OnEnable fills goldCoins from the
 * children when none are assigned. Start records each coin's local position once, and later
 * enables reactivate every coin at its recorded position.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldCoinCombineController : MonoBehaviour
{

    public Transform[] goldCoins;

    private List<Vector3> goldCoinTransList = new List<Vector3>();

    private bool flag = true;

    private void Start()
    {
        if (flag)
        {
            for (int i = 0; i < goldCoins.Length; i++)
            {
                goldCoinTransList.Add(goldCoins[i].gameObject.transform.localPosition);
            }
            flag = false;
        }
    }

    private void OnEnable()
    {
        if (goldCoins.Length == 0)
        {
            goldCoins = GameObjectUtil.GetChildren(transform);
        }
        else
        {
            // The first OnEnable runs before Start, so flag is still true and nothing is restored.
            if(!flag)
            {
                for (int i = 0; i < goldCoins.Length; i++)
                {
                    goldCoins[i].gameObject.SetActive(true);
                    goldCoins[i].gameObject.transform.localPosition = goldCoinTransList[i];
                }
            }
        }
    }
}
