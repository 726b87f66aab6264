/*
 * Builds a level result of event id and description through the static GenerateRuslt. The event id
 * wraps the level number in Chinese text, so level 3 gives "第3关". The description is the success
 * or failure text.
 */
using UnityEngine;


public class RiskLevelResult {
    private string resultEventID;
    private string resultDes;

    private RiskLevelResult(RiskLevelResultType resulttype, int LevelNum, string levelName) {
        // A result type other than Success or Failure leaves both fields null.
        switch(resulttype) {
            case RiskLevelResultType.Success:
                resultEventID = "第" + LevelNum + "关";
                resultDes = "胜利";
                break;
            case RiskLevelResultType.Failure:
                resultEventID = "第" + LevelNum + "关";
                ResultDes = "失败";
                break;
        }
    }

    private RiskLevelResult(){}

    public string ResultEventID {
        get {
            return resultEventID;
        }

        set {
            resultEventID = value;
        }
    }

    public string ResultDes {
        get {
            return resultDes;
        }

        set {
            resultDes = value;
        }
    }

    public static RiskLevelResult GenerateRuslt(RiskLevelResultType resulttype, int LevelNum, string levelName) {
        return new RiskLevelResult(resulttype, LevelNum, levelName);
    }
}
