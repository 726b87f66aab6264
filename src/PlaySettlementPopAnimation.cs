/*
 * Enables the assigned Animator on demand so its animation runs.
 */
using UnityEngine;

public class PlaySettlementPopAnimation : MonoBehaviour
{

    public Animator settlementAnimator;
    
    public void PlayAnimation()
    {
        settlementAnimator.enabled = true;
    }
}
