/*
 * Contract for a possibilities model that copies itself into an out list, rewards itself and names
 * its reward sprite.
 */
using System.Collections.Generic;

public interface PossibilitiesModelRemote
{
    void CopyOwnself(out List<PossibilitiesModel> copyresult);

    void RewardOwnself();

    string GetRewardSprite();
}
