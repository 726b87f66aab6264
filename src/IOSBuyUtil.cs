/*
 * Keeps a fixed list of six store product id strings on a component, next to two static purchase
 * entry points that take no arguments.
 */
using UnityEngine;

public class IOSBuyUtil : MonoBehaviour
{
    string[] items = { "com.dorsalio.xyykp.star_12000", "com.dorsalio.xyykp.star_40000", "com.dorsalio.xyykp.star_7000", "com.dorsalio.xyykp.baoshi_20","com.dorsalio.xyykp.baoshi_210","com.dorsalio.xyykp.baoshi_50"};


    // Use this for initialization
    void Start()
    {
    }

    public static void BuyItem( )
    {

    }

    public static void ItemSuccessful()
    {

     }
}
