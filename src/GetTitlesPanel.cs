/*
 * Lists every achievement title in one scrolling grid. Each enable clears the tracked rows,
 * destroys the old children, sorts the config achievement list by ShowOrder and starts a coroutine
 * that builds one GetTitlesUI row per achievement, a frame apart, repositioning the grid as it
 * goes. TitlesSelectedResetUI redraws every tracked row, so a change of selected title shows on
 * all rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class GetTitlesPanel : GameBasePanel
{


    #region  --------  Unity Start --------
    public Transform panelParent;
    public GameObject getTitlesPrefab;


    List<GetTitlesUI> myGetTitlesList = new List<GetTitlesUI>();
    #endregion


    void OnEnable()
    {

        // Cleared because the rows it refers to are destroyed on the next line.
        myGetTitlesList.Clear();

        GameObjectUtil.DestroyChildren(panelParent);
        List<AchieveModel> list = ConfigContext.GetInstance().GetAchieveList();

        // OrderBy is stable, so achievements with equal ShowOrder keep config order.
        List<AchieveModel> sortList = list.OrderBy(s => s.ShowOrder).ToList();

        StartCoroutine(UpdateModel(sortList));
    }

    private IEnumerator UpdateModel(List<AchieveModel> models)
    {
        // Waits a frame before building, then one frame per row, spreading instantiation over
        // frames.
        yield return null;
        for (int i = 0; i < models.Count; i++)
        {
            GameObject go = CreatePrefab();
            if (go != null)
            {
                go.transform.parent = this.panelParent;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);

                // setId must precede ChangeThisUI, which looks up both achievement models by that
                // id.
                go.GetComponent<GetTitlesUI>().setId(models[i].Id);
                go.GetComponent<GetTitlesUI>().ChangeThisUI();
                myGetTitlesList.Add(go.GetComponent<GetTitlesUI>());
                yield return null;
                // Repositioning after each row lets the grid grow as rows appear; the final call
                // also runs when the list is empty.
                panelParent.GetComponent<UIGrid>().Reposition();
            }

        }
        panelParent.GetComponent<UIGrid>().Reposition();

    }

    private GameObject CreatePrefab()
    {
        GameObject go = Instantiate(getTitlesPrefab) as GameObject;
        return go;
    }

    /// <summary>
    /// Collects the saved achievement model for each achievement type's first achievement id,
    /// skipping types with no saved model.
    /// </summary>
    private List<AchieveModel> UpdateShowAchieveList()
    {
        List<AchieveModel> list = new List<AchieveModel>();

        List<AchieveTypeModel> typeList = ConfigContext.GetInstance().GetAllAchieveTypeModel();

        for (int i = 0; i < typeList.Count; i++)
        {
            AchieveModel model = PlayerSession.getInstance().GetAchieveModelById(typeList[i].FirstAchieveId);
            if (model != null)
            {
                list.Add(model);
            }
        }

        return list;
    }

    public void TitlesSelectedResetUI()
    {
        for (int i = 0; i < myGetTitlesList.Count; i++)
        {
            myGetTitlesList[i].ChangeThisUI();
        }
    }


}
