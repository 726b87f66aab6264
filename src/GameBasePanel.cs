/*
 * Empty MonoBehaviour base that panels such as GamePlayPanel derive from.
 */
using UnityEngine;

public class GameBasePanel : MonoBehaviour {
}
