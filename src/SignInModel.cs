/// <summary>
/// Holds one sign-in day's data: its day number, a prize item and count, int flags for IsSignIn and
/// IsCanBuQian, and the item and count that buQian costs. Both cost and prize are parsed from
/// comma-separated text by their setters.
/// </summary>
public class SignInModel
{
  private int id;
  private int day;
  private int prizeItemId;
  private int prizeItemCount;
  private int isSignIn;
  private int isCanBuQian;
  private int buQianCostItemId;
  private int buQianCostItemCount;

  public int Id { get { return this.id; } set { this.id = value; } }
  public int Day { get { return this.day; } set { this.day = value; } }
  public int IsSignIn { get { return this.isSignIn; } set { this.isSignIn = value; } }
  public int IsCanBuQian { get { return this.isCanBuQian; } set { this.isCanBuQian = value; } }





  public void setPrize(string prize)
  {
    // Expects at least two comma-separated parts, item id then count. Text without a comma throws
    // IndexOutOfRangeException at modelStr[1], non-numeric parts throw FormatException, and extra
    // parts are ignored.
    string[] modelStr = prize.Split(',');
    this.prizeItemId = int.Parse(modelStr[0]);
    this.prizeItemCount = int.Parse(modelStr[1]);
  }

  public int getPrizeItemId()
  {
    return this.prizeItemId;
  }

  public int getPrizeItemCount()
  {
    return this.prizeItemCount;
  }


  public void setBuQianCost(string prize)
  {
    // Same parsing rules as setPrize, applied to the buQian cost item and count.
    string[] modelStr = prize.Split(',');
    this.buQianCostItemId = int.Parse(modelStr[0]);
    this.buQianCostItemCount = int.Parse(modelStr[1]);
  }

  public int getBuQianCostItemId()
  {
    return this.buQianCostItemId;
  }

  public int getBuQianCostCount()
  {
    return this.buQianCostItemCount;
  }

}
