/// <summary>
/// A pet is unlocked and upgraded through this interface too, so it carries both.
/// </summary>
public interface PetsModelRemote : UnLockModelRemote, UpGradeModelRemote
{
    SkillModel[] GetSkillModel();

    PlusModel[] GetPlusModel();

    int GetCurrentLevel();

    string GetGrade();

    int GetMaxLevel();

    string GetPlusDesInXML();

    string GetTittle();

    string GetSkillDesInXML();

    string GetPrefabPath();

    void AddDelegateAfterUnlock(PetsModel.AfterPetUnlockDelegate yourdelegate);
}
