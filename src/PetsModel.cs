/*
 * Represents one pet built from a config row and implements the unlock, upgrade and skill
 * interfaces. Model.ModelStub splits the price, skill and plus strings, ModelFactory turns them
 * into models, and CaculateProperPriceModel picks the price to charge. Each pay method calls Pay
 * first, then updates unlock state, level, plus value or cooldown, and saves the pet through
 * PlayerSession. Callbacks registered for unlocking run once after the next unlock and are then
 * dropped.
 */
using System.Collections.Generic;
using System;
using MiniJSON;

public class PetsModel : Model, ModelRemote, UnLockModelRemote, UpGradeModelRemote, PetsModelRemote
{
    public delegate void AfterPetUnlockDelegate();
    /// <summary>
    /// Multicast chain that AddDelegateAfterUnlock fills and PayAndUnlockModel clears after
    /// invoking it.
    /// </summary>
    PetsModel.AfterPetUnlockDelegate mydelegate;

    private string name;
    private string tittle;
    private string grade;
    private int gradeValue;
    private string price;
    private float cdTime;
    private string prefabpath;
    private float reduceCDTime;
    private int minCDTime;
    private string skillId;
    private string plusId;
    private int initialPlusValue;
    private int criticalValue;
    private int beforeCritical;
    private int afterCritical;
    private int unlockState;
    private int level;
    private int buytimes;
    private string lvlprice;

    /// <summary>
    /// Expects at least 20 fields in the order GetModelAttributes lists. Only a non-numeric id is
    /// tolerated, becoming 0; a bad value in any other numeric field throws from int.Parse or
    /// float.Parse.
    /// </summary>
    public PetsModel(string[] value)
    {
        try
        {
            base.ID = int.Parse(value[0]);
        }
        catch (FormatException)
        {
            base.ID = 0;
        }
        this.name = value[1];
        this.tittle = value[2];
        this.grade = value[3];
        this.gradeValue = int.Parse(value[4]);
        this.price = value[5];
        // float.Parse uses the current culture's decimal separator, so how these cooldown values
        // are read depends on the device locale.
        this.cdTime = float.Parse(value[6]);
        this.reduceCDTime = float.Parse(value[7]);
        this.minCDTime = int.Parse(value[8]);
        this.skillId = value[9];
        this.plusId = value[10];
        // criticalValue comes from index 12 and initialPlusValue from index 11, which matches the
        // attribute list even though they are assigned in the other order.
        this.criticalValue = int.Parse(value[12]);
        this.initialPlusValue = int.Parse(value[11]);
        this.beforeCritical = int.Parse(value[13]);
        this.afterCritical = int.Parse(value[14]);
        this.unlockState = int.Parse(value[15]);
        this.level = int.Parse(value[16]);
        this.buytimes = int.Parse(value[17]);
        this.lvlprice = value[18];
        this.prefabpath = value[19];
    }

    private PetsModel()
    {
    }
    /// <summary>
    /// Column names in the same order as the constructor's indices, from id at 0 to prefab at 19.
    /// </summary>
    public static string[] GetModelAttributes()
    {
        return new string[]{
            "id",
            "name",
            "tittle",
            "grade",
            "gradeValue",
            "price",
            "cdTime",
            "reduceCDtime",
            "minCDTime",
            "skillId",
            "plusId",
            "initialPlusValue",
            "criticalValue",
            "beforeCritical",
            "afterCritical",
            "unlockstate",
            "level",
            "buytimes",
            "lvlprice",
            "prefab"
        };
    }
    string ModelRemote.ModelToJsonData()
    {
        return JSONUtil.OneObjectToJsonData(this);
    }
    void ModelRemote.JsonDataToModifiedModel(string jsondata)
    {
        JSONUtil.JsonToModifiedModel(this, jsondata);
    }
    void ModelRemote.ShowValue()
    {
    }

    /// <summary>
    /// A pet counts as in the store while it has purchases left; unlocking decrements buytimes.
    /// </summary>
    bool UnLockModelRemote.IsModelInStore()
    {
        return this.buytimes > 0;
    }

    string UnLockModelRemote.GetUnLockPriceInXML()
    {
        return this.price;
    }

    PriceModel[] UnLockModelRemote.GetUnLockPriceModel()
    {
        // Explicit interface members can be called only through an interface reference, hence this
        // PetsModelRemote-typed local, which must extend UnLockModelRemote for the call to
        // compile.
        PetsModelRemote model = this;
        string modelStubString = model.GetUnLockPriceInXML();
        Model.ModelStub modelStub = new Model.ModelStub(modelStubString);
        PriceModel[] priceModels;
        ModelFactory.GeneratePriceModel(modelStub, out priceModels);
        return priceModels;
    }

    PriceModel UnLockModelRemote.GetProperUnLockPriceModel()
    {
        PetsModelRemote model = this;
        PriceModel[] models = model.GetUnLockPriceModel();
        PriceModel properPriceModel = CaculateProperPriceModel.GetInstance().CaculateByPriority(models);
        return properPriceModel;
    }

    /// <summary>
    /// Pay runs before any state change, and saving follows the unlock so the stored data holds
    /// state 1, level 1 and the reduced buy count. The callbacks then run once and the chain is
    /// cleared, so each must be registered again for any later unlock.
    /// </summary>
    void UnLockModelRemote.PayAndUnlockModel(PriceModelRemote price)
    {
        price.Pay();
        this.unLockAferPay();
        PlayerSession.getInstance().saveSessionPetsData(this);

        if (mydelegate != null)
        {
            mydelegate();
            mydelegate = null;
        }
    }

    string UpGradeModelRemote.GetUpGradePriceInXML()
    {
        return this.lvlprice;
    }

    /// <summary>
    /// Upgrading requires the pet to be out of the store (buytimes 0 or less) and its level to be
    /// below gradeValue, which serves as the maximum level.
    /// </summary>
    bool UpGradeModelRemote.IsModelCanUpGrade()
    {
        PetsModelRemote model = this;
        return !model.IsModelInStore() && this.CurrentLevel < this.gradeValue;
    }

    /// <summary>
    /// True only on exact equality, so a level above gradeValue counts as neither top grade nor
    /// upgradable.
    /// </summary>
    bool UpGradeModelRemote.IsModelTopGrade()
    {
        return this.CurrentLevel == this.gradeValue;
    }

    PriceModel[] UpGradeModelRemote.GetUpGradePriceModel()
    {
        PetsModelRemote model = this;
        string modelStubString = model.GetUpGradePriceInXML();
        Model.ModelStub modelStub = new Model.ModelStub(modelStubString);
        PriceModel[] priceModels;
        ModelFactory.GeneratePriceModel(modelStub, out priceModels);
        return priceModels;
    }

    PriceModel UpGradeModelRemote.GetProperUpGradePriceModel()
    {
        PetsModelRemote model = this;
        PriceModel[] models = model.GetUpGradePriceModel();
        // The level-based choice is made with 100 as the third argument here; the overload passes
        // the OneKeyPriceModel value cast to int instead.
        PriceModel properPriceModel = CaculateProperPriceModel.GetInstance().CaculateByLevel(models, this, 100);
        return properPriceModel;
    }

    PriceModel UpGradeModelRemote.GetProperUpGradePriceModel(OneKeyPriceModel onekeycode)
    {
        PetsModelRemote model = this;
        PriceModel[] models = model.GetUpGradePriceModel();
        PriceModel properPriceModel = CaculateProperPriceModel.GetInstance().CaculateByLevel(models, this, (int)onekeycode);
        return properPriceModel;
    }

    void UpGradeModelRemote.PayAndUpGradeModel(PriceModelRemote price)
    {
        price.Pay();
        this.upGradeAferPay();
        PlayerSession.getInstance().saveSessionPetsData(this);
    }

    /// <summary>
    /// stepbystep delegates to the single-level overload. onekey calls Pay once and then raises the
    /// level step by step up to gradeValue, applying each level's plus and cooldown changes; at or
    /// above gradeValue the loop does not run. Any other value does nothing, not even Pay.
    /// </summary>
    void UpGradeModelRemote.PayAndUpGradeModel(PriceModelRemote price, OneKeyPriceModel onekeycode)
    {
        if (onekeycode == OneKeyPriceModel.stepbystep)
        {
            PetsModelRemote model = this;
            model.PayAndUpGradeModel(price);
        }
        else if (onekeycode == OneKeyPriceModel.onekey)
        {
            price.Pay();
            while (this.CurrentLevel < this.gradeValue)
            {
                this.upGradeAferPay();
            }
            PlayerSession.getInstance().saveSessionPetsData(this);
        }
    }

    SkillModel[] PetsModelRemote.GetSkillModel()
    {
        SkillModel[] skillModels;
        Model.ModelStub modelStub = new Model.ModelStub(this.skillId);
        ModelFactory.GenerateSkillModel(modelStub, out skillModels);
        return skillModels;
    }

    /// <summary>
    /// Each plus model receives the pet's current plus value, which grows with every upgrade; a
    /// null array from the factory is returned as is.
    /// </summary>
    PlusModel[] PetsModelRemote.GetPlusModel()
    {
        PlusModel[] model;
        Model.ModelStub modelStub = new Model.ModelStub(this.plusId);
        ModelFactory.GeneratePlusModel(modelStub, out model);
        if (model != null)
        {
            for (int i = 0; i < model.Length; i++)
            {
                model[i].SetPlusValue(this.CurrentPlusValue);
            }
        }
        return model;
    }

    int PetsModelRemote.GetCurrentLevel()
    {
        return this.CurrentLevel;
    }

    string PetsModelRemote.GetGrade()
    {
        return this.grade;
    }

    int PetsModelRemote.GetMaxLevel()
    {
        return this.gradeValue;
    }

    string PetsModelRemote.GetPlusDesInXML()
    {
        return this.plusId;
    }

    string PetsModelRemote.GetTittle()
    {
        return this.tittle;
    }

    string PetsModelRemote.GetSkillDesInXML()
    {
        return this.skillId;
    }

    string PetsModelRemote.GetPrefabPath()
    {
        return this.prefabpath;
    }

    /// <summary>
    /// Adds to the multicast chain, so registering the same delegate twice makes it run twice.
    /// </summary>
    void PetsModelRemote.AddDelegateAfterUnlock(PetsModel.AfterPetUnlockDelegate yourdelegate)
    {
        mydelegate += yourdelegate;
    }

    public int CurrentUnLockState
    {
        get
        {
            return this.unlockState;
        }
        set
        {
            this.unlockState = value;
        }
    }

    public int CurrentLevel
    {
        get
        {
            return this.level;
        }
        set
        {
            this.level = value;
        }
    }

    public int CurrentBuytimes
    {
        get
        {
            return this.buytimes;
        }
        set
        {
            this.buytimes = value;
        }
    }

    /// <summary>
    /// Backed by initialPlusValue, so after upgrades the object no longer holds the initial value
    /// from config.
    /// </summary>
    public int CurrentPlusValue
    {
        get
        {
            return this.initialPlusValue;
        }
        set
        {
            this.initialPlusValue = value;
        }
    }

    public float CurrentCdTime
    {
        get
        {
            return this.cdTime;
        }
        set
        {
            this.cdTime = value;
        }
    }

    /// <summary>
    /// Sets unlock state 1, uses up one purchase and starts the pet at level 1.
    /// </summary>
    private void unLockAferPay()
    {
        PetsModelRemote model = this;
        this.unlockState = 1;
        this.buytimes--;
        this.CurrentLevel = 1;
    }

    private void upGradeAferPay()
    {
        this.upGradeLevel();
        this.upGradeCdTime();
    }

    /// <summary>
    /// Lowers the cooldown by reduceCDTime and clamps it at minCDTime: with 10, 1.5 and 8, two
    /// upgrades give 8.5 and then 8 instead of 7.
    /// </summary>
    private void upGradeCdTime()
    {
        this.CurrentCdTime -= this.reduceCDTime;
        if (this.CurrentCdTime < this.minCDTime)
        {
            this.CurrentCdTime = this.minCDTime;
        }
    }

    /// <summary>
    /// Compares the new level with criticalValue: with criticalValue 5, going from level 4 to 5
    /// adds beforeCritical, and going from 5 to 6 adds afterCritical.
    /// </summary>
    private void upGradeLevel()
    {
        int num;
        this.CurrentLevel = (num = this.CurrentLevel + 1);
        if (num > this.criticalValue)
        {
            this.CurrentPlusValue += this.afterCritical;
        }
        else
        {
            this.CurrentPlusValue += this.beforeCritical;
        }
    }

    /// <summary>
    /// Serializes the pet to JSON, parses that text with MiniJSON, and feeds the same JSON back
    /// through JsonDataToModifiedModel.
    /// </summary>
    private void test()
    {
        string model = ((ModelRemote)this).ModelToJsonData();
        Dictionary<string, object> dictionary = (MiniJSON.Json.Deserialize(model) as Dictionary<string, object>);
        ((ModelRemote)this).JsonDataToModifiedModel(model);
    }
}
