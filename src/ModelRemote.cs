/// <summary>
/// A model turns itself into JSON text and updates itself from JSON; PlayerSession stores pets
/// through these two methods.
/// </summary>
public interface ModelRemote
{
    string ModelToJsonData();

    void JsonDataToModifiedModel(string jsondata);

    void ShowValue();
}
