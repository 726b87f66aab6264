/*
 * Empty component that adds nothing to MonoBehaviour beyond its type.
 */
using UnityEngine;
using Prime31;


public class StoreKitEventListener : MonoBehaviour
{
}
