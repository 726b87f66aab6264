/// <summary>
/// Lazily created single instance that picks the plus model for a TiaoZiType from the pet currently
/// in play. It parses the pet's XML plus description and returns the first entry that fits the
/// type, with the pet's current plus value set on it. It returns PlusModel.defaultPlus when no pet
/// is in play or no entry fits.
/// </summary>
public class CaculatePlusModel
{
    static CaculatePlusModel instance;

    private CaculatePlusModel() { }

    public static CaculatePlusModel GetInstance()
    {
        if (instance == null)
        {
            instance = new CaculatePlusModel();
        }
        return instance;
    }

    public void CaculateProperPlusModelForTiaoziType(TiaoZiType type, out PlusModel result)
    {
        PetsModel model;
        ManagePetInGamePlay.GetInstance().GetPetInGame(out model);

        result = PlusModel.defaultPlus;
        if (model == null)
            return;

        PetsModelRemote remote = model;

        PlusModel[] plus;
        ModelFactory.GeneratePlusModel(new Model.ModelStub(remote.GetPlusDesInXML()), out plus);
        
        if (plus != null)
        {
            foreach (var item in plus)
            {
                if (item.IsPlusModelFitTiaoZiType(type))
                {
                    result = item;
                    result.SetPlusValue(model.CurrentPlusValue);
                    return;
                }
            }
        }
    }
}
