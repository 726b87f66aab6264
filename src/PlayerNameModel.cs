/// <summary>
/// Holds one name entry with an id, a name and a surname, set and read through Java-style methods.
/// setSurName's parameter is called name, but it writes surName.
/// </summary>
public class PlayerNameModel
{

    private int id;
    private string name;
    private string surName;

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }


    public string getSurName()
    {
        return surName;
    }

    public void setSurName(string name)
    {
        this.surName = name;
    }

}
