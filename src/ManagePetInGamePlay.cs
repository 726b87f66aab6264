/*
 * A lazily created singleton that reads the session's SelectPetId, where 0 means no pet and any
 * other ID is looked up in the configured pet list.
 */
using UnityEngine;

public class ManagePetInGamePlay
{
	private static ManagePetInGamePlay instance;
    
	private ManagePetInGamePlay()
	{
		
	}
	
	public static ManagePetInGamePlay GetInstance()
	{
		
		if (instance == null)
		{
			instance = new ManagePetInGamePlay();
		}
		return instance;
	}

    public bool IsPetInGame(){
        if (PlayerSession.getInstance().SelectPetId == 0){
            return false;
        }else{
            return true;
        }
    }

	/// <summary>
	/// pet is null when no pet is selected, or when the model found is not a PetsModel, because as
	/// yields null.
	/// </summary>
	public void GetPetInGame(out PetsModel pet){
        if(IsPetInGame()){
            Model model = new Model();
            LoadXMLUtl.GetModelByID(ConfigContext.GetInstance().GetPetsModelList().ToArray(), 
                PlayerSession.getInstance().SelectPetId ,ref model);
            pet = model as PetsModel;
        }else{
            pet = null;
        }
	}
}
