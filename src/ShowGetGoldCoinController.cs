/*
 * Shows flying reward popups from world positions, with a separate pool for each reward type: gold
 * coin, gold box, red bag and collection word. ShowAlert tells the pool of the given type to
 * disappear, then a coroutine waits one frame, takes a free or new instance, places it in UI space
 * at the converted world point and shows it. Coin, box and bag instances get their fly end point
 * and Bézier control points once, at creation, while word instances get fresh text and an end
 * point each time they are taken. The controller registers itself on the player session in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ShowGetGoldCoinController : MonoBehaviour {

    /// <summary>
    /// Each list holds every instance made for its type, active or not, and is searched in order
    /// for the first inactive one.
    /// </summary>
    public List<ShowGetGoldCoin> showGetGoldCoinList = new List<ShowGetGoldCoin>();
    public List<ShowGetGoldCoin> goldBoxList = new List<ShowGetGoldCoin>();
    public List<ShowGetGoldCoin> redBagList = new List<ShowGetGoldCoin>();
    public List<ShowGetGoldCoin> collectionWordsList = new List<ShowGetGoldCoin>();

    public GameObject showGetColdCoinPrefab;

    public Transform flyStarEndPoint;
    public Transform[] beizerP2;
    public Transform[] beizerP3;


    public GameObject goldBoxPrefab;
    public Transform goldBoxFlyEndPoint;
    public Transform[] goldBoxBeizerP2;
    public Transform[] goldBoxBeizerP3;


    public GameObject collection_RedBagPrefab;
    public Transform redBagFlyEndPoint;
    public Transform[] redBagBeizerP2;
    public Transform[] redBagBeizerP3;


    public GameObject collectionWords_prefab;
    /// <summary>
    /// Indexed by wordsId minus 1000, so word id 1000 uses element 0 and 1003 uses element 3; an id
    /// below 1000 or past the list's end throws an index exception.
    /// </summary>
    public List<Transform> collectionWordsFlyEndPointList = new List<Transform>();

    public int wordsId = 0;

    void Awake() 
    {
        PlayerSession.getInstance().ShowSocreController = this;
    }
    void Start()
    {
        if (showGetColdCoinPrefab == null)
        {
            Debug.LogError("showGetColdCoinPrefab template is null!!!");
        }
    }

    /// <summary>
    /// collectionWordsId is only read for the CollectionWords type, but it is stored on every call.
    /// </summary>
    public void ShowAlert(int score, Vector3 point, FlyItemTypeEnum type, int collectionWordsId)
    {
        // Stored in a field because GetShowPrefab reads it one frame later. ShowOne keeps its own
        // copy and restores it before the pool is searched.
        wordsId = collectionWordsId;
        // Only the pool of the requested type is told to disappear; popups of other types keep
        // playing.
        switch (type)
        {
            case FlyItemTypeEnum.GoldCoin:
                foreach (ShowGetGoldCoin item in showGetGoldCoinList)
                {
                    item.Dispear();
                }
                break;
            case FlyItemTypeEnum.GoldBox:
                foreach (ShowGetGoldCoin item in goldBoxList)
                {
                    item.Dispear();
                }
                break;
            case FlyItemTypeEnum.RedBag:
                foreach (ShowGetGoldCoin item in redBagList)
                {
                    item.Dispear();
                }
                break;
            case FlyItemTypeEnum.CollectionWords:
                foreach (ShowGetGoldCoin item in collectionWordsList)
                {
                    item.Dispear();
                }
                break;
        }
        StartCoroutine(ShowOne(score, point, type));
    }

    IEnumerator ShowOne(int score, Vector3 point, FlyItemTypeEnum type)
    {
        // With two calls in one frame using ids 1001 then 1002, the field already holds 1002, yet
        // the first coroutine resumes with 1001 and builds its popup from that.
        int id = wordsId;
        yield return null;
        wordsId = id;
        ShowGetGoldCoin comp = GetShowPrefab(type);

        comp.gameObject.transform.parent = transform;
        comp.gameObject.transform.localScale = Vector3.one;
        // WorldToUI converts the world point to this UI's local space, so the popup appears where
        // the reward was in the 3D scene.
        comp.gameObject.transform.localPosition = WorldToUI(point);

        if (comp != null)
        {
            comp.gameObject.SetActive(true);
            comp.Show();
        }
    }

    ShowGetGoldCoin GetShowPrefab(FlyItemTypeEnum type)
    {
        switch (type)
        {
            case FlyItemTypeEnum.GoldCoin:
                for (int i = 0; i < showGetGoldCoinList.Count; i++)
                {
                    // A pooled instance is free when its object is inactive; new instances get
                    // their fly path only here, at creation.
                    if (!showGetGoldCoinList[i].gameObject.activeSelf)
                    {
                        return showGetGoldCoinList[i];
                    }
                }
                GameObject go = Instantiate(showGetColdCoinPrefab) as GameObject;
                ShowGetGoldCoin comp = go.GetComponent<ShowGetGoldCoin>();

                comp.SetFlyEndPoint(flyStarEndPoint.localPosition);
                comp.SetBezierP2(beizerP2);
                comp.SetBezierP3(beizerP3);
                showGetGoldCoinList.Add(comp);

                return comp;
            case FlyItemTypeEnum.GoldBox:
                for (int i = 0; i < goldBoxList.Count; i++)
                {
                    if (!goldBoxList[i].gameObject.activeSelf)
                    {
                        return goldBoxList[i];
                    }
                }
                GameObject goldbox = Instantiate(goldBoxPrefab) as GameObject;

                ShowGetGoldCoin goldboxComp = goldbox.GetComponent<ShowGetGoldCoin>();
                goldboxComp.SetFlyEndPoint(goldBoxFlyEndPoint.localPosition);
                goldboxComp.SetBezierP2(goldBoxBeizerP2);
                goldboxComp.SetBezierP3(goldBoxBeizerP3);
                goldBoxList.Add(goldboxComp);

                return goldboxComp;
            case FlyItemTypeEnum.RedBag:
                for (int i = 0; i < redBagList.Count; i++)
                {
                    if (!redBagList[i].gameObject.activeSelf)
                    {
                        return redBagList[i];
                    }
                }
                GameObject redbag = Instantiate(collection_RedBagPrefab) as GameObject;

                ShowGetGoldCoin redbagComp = redbag.GetComponent<ShowGetGoldCoin>();

                redbagComp.SetFlyEndPoint(redBagFlyEndPoint.localPosition);
                redbagComp.SetBezierP2(redBagBeizerP2);
                redbagComp.SetBezierP3(redBagBeizerP3);
                redBagList.Add(redbagComp);

                return redbagComp;

            case FlyItemTypeEnum.CollectionWords:
                for(int i = 0; i < collectionWordsList.Count; i++)
                {
                    if(! collectionWordsList[i].gameObject.activeSelf)
                    {

                        ShowGetGoldCoin _WordsComp = collectionWordsList[i];
                        string _text = string.Empty;
                        // Text is filled in only when the greeting model's IsGetThis is 1;
                        // otherwise the word shows an empty string.
                        GreetingValueModel _model = PlayerSession.getInstance().GetGreetingModelById(wordsId);
                        if(_model.IsGetThis == 1)
                        {
                            _text = ConfigContext.GetInstance().GetGreetingTextModelById(_model.GreetingValue).getText();
                        }
                        _WordsComp.ShowWords(_text);
                        _WordsComp.SetFlyEndPoint(collectionWordsFlyEndPointList[wordsId - 1000].localPosition);
                        // Words reuse the red bag's Bézier control points; only the end point
                        // depends on the word id.
                        _WordsComp.SetBezierP2(redBagBeizerP2);
                        _WordsComp.SetBezierP3(redBagBeizerP3);
                        return _WordsComp;
                    }
                }
                // When no word instance is free, a new one is made, set up the same way and added
                // to the pool.
                GameObject Wordsgo = Instantiate(collectionWords_prefab) as GameObject;

                ShowGetGoldCoin WordscomPonet = Wordsgo.GetComponent<ShowGetGoldCoin>();
                string text = string.Empty;
                GreetingValueModel model = PlayerSession.getInstance().GetGreetingModelById(wordsId);
                if(model.IsGetThis == 1)
                {
                    text = ConfigContext.GetInstance().GetGreetingTextModelById(model.GreetingValue).getText();
                }
                WordscomPonet.ShowWords(text);
                WordscomPonet.SetFlyEndPoint(collectionWordsFlyEndPointList[wordsId - 1000].localPosition);
                WordscomPonet.SetBezierP2(redBagBeizerP2);
                WordscomPonet.SetBezierP3(redBagBeizerP3);
                collectionWordsList.Add(WordscomPonet);

                return WordscomPonet;
        }

        return null;
    }

    public Vector3 WorldToUI(Vector3 point)
    {
        // Projects the world point through the main camera to screen pixels, back through the UI
        // camera into its world space, drops depth and multiplies by 400: a point landing at UI
        // world (0.5, -0.25) becomes local (200, -100).
        Vector3 pos = Camera.main.WorldToScreenPoint(point);
        Vector3 uiPos = UICamera.currentCamera.ScreenToWorldPoint(pos);

        uiPos.z = 0;
        return 400 * uiPos;
    }
}
