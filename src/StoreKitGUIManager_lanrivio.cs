/*
 * Empty subclass of MonoBehaviourGUI with no members of its own.
 */
using UnityEngine;
using Prime31;


public class StoreKitGUIManager_lanrivio : MonoBehaviourGUI
{
	
}
