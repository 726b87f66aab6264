/*
 * Counts an obstacle as passed when a collider tagged HeroController.HERO or
 * HeroController.WIDICHONGCI enters this trigger. It adds one to RiskLevelController's count only
 * when passType matches the level type: Jump for Obstruct_Up, or Down for Obstruct_Down.
 */
using UnityEngine;

public class RiskLevelObstructTrigger : MonoBehaviour
{
    public ObstructPassType passType = ObstructPassType.Jump;


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            RiskLevelCount();
        }
        else if (other.CompareTag(HeroController.WIDICHONGCI))
        {
            RiskLevelCount();
        }
    }

    private void RiskLevelCount()
    {
        RiskLevelType riskType = RiskLevelController.GetInstance().nowRiskLevelType;

        if ((riskType == RiskLevelType.Obstruct_Up && passType == ObstructPassType.Jump) || (riskType == RiskLevelType.Obstruct_Down && passType == ObstructPassType.Down))
        {
            RiskLevelController.GetInstance().AddValueCount(1);
        }
    }
}
