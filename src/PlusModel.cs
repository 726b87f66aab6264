/*
 * Provides score multipliers for four fixed plus ids plus a default, each kept as one shared
 * static instance. Callers fetch an instance with GetPlusModelByPlusID or
 * GetPlusModelByTiaoZiType, which resets its value to 1.0. SetPlusValue then applies a
 * whole-number percentage, and DoPlus or getShowName use the result. Because the instances are
 * shared, a later fetch of the same id wipes a bonus set earlier, so set the percentage after the
 * last fetch and before use.
 */
using System.Text;

public class PlusModel : Model, PlusModelRemote
{
    /// <summary>
    /// Sets only the id; plusvalue keeps its 1.0 initializer until SetPlusValue runs.
    /// </summary>
    public PlusModel(int id)
    {
        this.ID = id;

    }

    private PlusModel(int id, float plus)
    {
        ID = id;
        plusvalue = defaultplus;
    }

    private PlusModel()
    {

    }

    /*银色徽章*/
    private static PlusModel plusYinBi = new PlusModel(73004);
    /*金色徽章*/
    private static PlusModel plusJinBi = new PlusModel(73003);
    /*银像*/
    private static PlusModel plusYinXiang = new PlusModel(73002);
    /*金像*/
    private static PlusModel plusJinXiang = new PlusModel(73001);

    /// <summary>
    /// Shared instance with id 0, returned for any id outside the four. getShowName gives an empty
    /// string for it.
    /// </summary>
    public static PlusModel defaultPlus = new PlusModel(0);

    /// <summary>
    /// The 1.0 baseline: SetPlusValue adds to it, and getShowName subtracts it to get the
    /// percentage.
    /// </summary>
    private decimal defaultplus = 1.0m;
    private decimal plusvalue = 1.0m;




    /// <summary>
    /// Uses the enum's integer value as the plus id, so an enum value selects a shared instance
    /// only if it equals one of the four ids; any other value yields defaultPlus.
    /// </summary>
    public static PlusModel GetPlusModelByTiaoZiType(TiaoZiType type)
    {
        return GetPlusModelByPlusID((int)type);
    }


    public string getShowName()
    {
        string ysBi = "银色徽章得分+";
        string jsBi = "金色徽章得分+";

        string ySX = "银像得分+";
        string jSX = "金像得分+";

        // Bonus as a whole percentage: plusvalue 1.15 gives (1.15 - 1.0) * 100 = 15, and the int
        // cast truncates any fraction toward zero.
        string number = ((int)((this.plusvalue - defaultplus) * 100)).ToString();
        string post = "%";
        string newline = "\r\n";

        StringBuilder nameResult = new StringBuilder();

        // Each of the four ids appends its own label, the percentage, a % sign and CRLF; any other
        // id returns an empty string.
        switch (ID)
        {
            case 73003:
                nameResult.Append(jsBi);
                nameResult.Append(number);
                nameResult.Append(post);
                nameResult.Append(newline);
                break;
            case 73004:
                nameResult.Append(ysBi);
                nameResult.Append(number);
                nameResult.Append(post);
                nameResult.Append(newline);
                break;
            case 73001:
                nameResult.Append(jSX);
                nameResult.Append(number);
                nameResult.Append(post);
                nameResult.Append(newline);
                break;
            case 73002:
                nameResult.Append(ySX);
                nameResult.Append(number);
                nameResult.Append(post);
                nameResult.Append(newline);
                break;

            default:
                break;
        }

        return nameResult.ToString();
    }

    public static PlusModel GetPlusModelByPlusID(int id)
    {
        // Every branch resets the shared instance to 1.0 before returning it, which discards any
        // bonus from an earlier SetPlusValue call on that id.
        switch (id)
        {
            case 73003:
                plusJinBi.plusvalue = 1.0m;
                return plusJinBi;
            case 73004:
                plusYinBi.plusvalue = 1.0m;
                return plusYinBi;
            case 73001:
                plusJinXiang.plusvalue = 1.0m;
                return plusJinXiang;
            case 73002:
                plusYinXiang.plusvalue = 1.0m;
                return plusYinXiang;
            default:
                defaultPlus.plusvalue = 1.0m;
                return defaultPlus;
        }
    }



    public void SetPlusValue(int currentplus)
    {
        // Turns a whole-number percentage into a multiplier: 15 gives 1.0 + 15/100 = 1.15, -20
        // gives 0.80, and 0 gives 1.00.
        decimal newPlus = defaultplus + ((decimal)currentplus) / 100;

        decimal result = System.Math.Round(newPlus, 2, System.MidpointRounding.AwayFromZero);

        this.plusvalue = result;

    }




    /// <summary>
    /// True only when this instance's id equals the enum's integer value.
    /// </summary>
    public bool IsPlusModelFitTiaoZiType(TiaoZiType type)
    {
        return this.ID == (int)type;
    }


    /// <summary>
    /// Multiplies in decimal and converts to float only at the end; with plusvalue 1.15,
    /// DoPlus(200) returns 230.
    /// </summary>
    public float DoPlus(int num)
    {
        decimal a = num;
        decimal b = a * this.plusvalue;

        return (float)b;
    }

    public decimal GetPlusValue()
    {
        return this.plusvalue;
    }
}
