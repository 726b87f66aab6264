/*
 * Produces items on a timer. A coroutine started in Start checks once per second, and while the
 * CUNZHANG hero is unlocked it asks the AllowProduceItem gate whether an item may be made. When no
 * item is waiting and the next production time has passed, a random PossibilitiesModel from config
 * becomes the current production and the gate's flag is raised. ConSumeProduction clears the item,
 * lowers the flag and restarts the hour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ProduceItem : MonoBehaviour, ProduceItemRemote {
    private AllowProduceItemRemote allowPItem;
    private List<PossibilitiesModel> productionCanBeProducedlList;
    private PossibilitiesModel production;
    private static ProduceItem instance;
    private ProduceItem() {

    }

    #region inner-class realized interface and method
    PossibilitiesModel ProduceItemRemote.GetProduction() {
        return production;
    }
    void ProduceItemRemote.ConSumeProduction() {
        // Restarting the timer here means the next item comes an hour after this one is taken, not
        // an hour after it was made.
        production = null;
        allowPItem.PConsumeFlagAction();
        allowPItem.ChangeLastTimeAndNextProduceTime();
    }
    void ProduceItemRemote.GetNextProduceTime(out System.DateTime nexttime) {
        nexttime = allowPItem.GetNextProduceTime();
    }

    bool ProduceItemRemote.IsProduceItemWorking() {
        return PlayerSession.getInstance().GetHeroModelById(HeroBasicId.CUNZHANG).IsUnLock == 1;
    }

    #endregion
    void Awake() {
        allowPItem = AllowProduceItem.GetInstanceAndDoStart();
        productionCanBeProducedlList = ConfigContext.GetInstance().GetPossibiltyModelList();
        instance = this;
    }

    void Start() {
        StartCoroutine(produce());
    }
    IEnumerator produce() {
        while(true) {
            // The unlock check runs on every tick, so production pauses and resumes with the
            // hero's unlock state while the coroutine keeps running.
            if (((ProduceItemRemote)instance).IsProduceItemWorking()){
                doProduce();
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    void doProduce() {
        // At most one item waits at a time: a raised flag blocks new production until
        // ConSumeProduction lowers it.
        if(allowPItem.tryPConsumeFlagAction() == false) {
            if(allowPItem.tryVConsumeFlagAction()) {
                production = GetNextProductionThatShouldBeProduced();
                allowPItem.VConsumeFlagAction();
            }
        }
    }


    PossibilitiesModel GetNextProductionThatShouldBeProduced() {
        PossibilitiesModel pModel;
        // Integer Random.Range excludes its upper bound, so each index from 0 to Count-1 is
        // equally likely. An empty list fails at the indexing.
        int randomIndex = Random.Range(0, productionCanBeProducedlList.Count);
        pModel = productionCanBeProducedlList[randomIndex];
        return pModel;
    }

    #region static method
    public static ProduceItem GetInstance() {
        return instance;
    }
    #endregion
}
