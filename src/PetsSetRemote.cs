/*
 * Contract for anything that hands out its list of pet models.
 */
using System.Collections.Generic;

public interface PetsSetRemote
{
    List<PetsModel> GetContentModelList();
}
