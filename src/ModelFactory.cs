/*
 * Turns template stubs into typed arrays. Each SingleElements row becomes one entry: parsed with
 * int.Parse into a price, looked up as a skill through ConfigContext, or looked up as a plus model
 * by id. Each method sizes its array to the row count and skips null rows without advancing the
 * index, so null rows leave trailing slots null.
 */
using GameTypeEnumRegistration;
using static Model;
using SimpleFramework;

public class ModelFactory
{

    public ModelFactory()
    {

    }

    /// <summary>
    /// 根据模版文件创建钻石金币列表对象
    /// </summary>
    /// <param name="stub"></param>
    /// <param name="prices"></param>
    public static void GeneratePriceModel(Model.ModelStub stub, out PriceModel[] prices)
    {
        //先设置默认值
        prices = new PriceModel[] { PriceModel.ANYBYRMB };

        // Without rows, the one-element default stays. With rows, {{"1","100"}, null, {"2","5"}}
        // gives three slots: [0]=(1,100), [1]=(2,5) and [2] null.
        if (stub.SingleElements != null)
        {
            prices = new PriceModel[stub.SingleElements.Length];
            int index = 0;
            foreach (string[] element in stub.SingleElements)
            {
                if (element != null)
                {
                    // Columns are type then value; a non-numeric cell makes int.Parse throw, and a
                    // row shorter than two cells throws on indexing.
                    int type = int.Parse(element[0]);
                    int value = int.Parse(element[1]);
                    PriceModel price = new PriceModel(type, value);
                    prices[index++] = price;
                }
            }
        }
    }

    /// <summary>
    /// 根据模版文件创建技能列表对象
    /// </summary>
    /// <param name="stub"></param>
    /// <param name="skills"></param>
    public static void GenerateSkillModel(Model.ModelStub stub, out SkillModel[] skills)
    {
        // Unlike prices there is no default: with no rows the caller gets null.
        skills = null;
        if (stub.SingleElements != null)
        {
            skills = new SkillModel[stub.SingleElements.Length];
            int index = 0;
            foreach (string[] element in stub.SingleElements)
            {
                if (element != null)
                {
                    SkillModel skill = ConfigContext.GetInstance().GetSkillById(int.Parse(element[0]));
                    skills[index++] = skill;
                }
            }
        }
    }

    /// <summary>
    /// 根据模版文件创建辅助功能列表
    /// </summary>
    /// <param name="stub"></param>
    /// <param name="pluss"></param>
    public static void GeneratePlusModel(Model.ModelStub stub, out PlusModel[] pluss)
    {
        pluss = null;
        if (stub.SingleElements != null)
        {
            pluss = new PlusModel[stub.SingleElements.Length];
            int index = 0;
            foreach (string[] element in stub.SingleElements)
            {
                if (element != null)
                {
                    int pid = int.Parse(element[0]);

                    PlusModel plus = PlusModel.GetPlusModelByPlusID(pid);
                    pluss[index++] = plus;
                }
            }
        }
    }
}
