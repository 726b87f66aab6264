/*
 * Contract for anything that exposes its content as a list of PossibilitiesModel.
 */
using System.Collections.Generic;

public interface PossibilitiesModelSetRemote
{
    List<PossibilitiesModel> GetContentModelList();
}
