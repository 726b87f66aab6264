/// <summary>
/// Holds one rank list entry: an id, a number, a nickname and a score, each set and read through
/// Java-style methods with no checks.
/// </summary>
public class RankListModel
{

    private int id;
    private int number;
    private string nickName;
    private int score;

    public void setId(int id)
    {
        this.id = id;
    }

    public int getId()
    {
        return this.id;
    }


    public void setNumber(int num)
    {
        this.number = num;
    }

    public int getNumber()
    {
        return this.number;
    }

    public void setScore(int score)
    {
        this.score = score;
    }

    public int getScore()
    {
        return this.score;
    }

    public void setNickName(string nickName)
    {
        this.nickName = nickName;
    }

    public string getNickName()
    {
        return this.nickName;
    }
}
