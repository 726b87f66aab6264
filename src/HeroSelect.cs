/*
 * Runs a rotating hero carousel. It builds one object per REMOTE hero in configuration order,
 * turns a center object and the flower, tree and cloud layers in 45-degree steps when the
 * selection changes, and loops a per-hero idle animation with voice. Swipes, the two move methods
 * and OnChangeHero each set heroIndex and currentGesture and then call ChangeHero. ChangeHero
 * saves the index in PlayerSession and restarts the RoleSelectMove coroutine. LoadingHero has to
 * finish before any selection change, because only it fills selectRoles and maxHeroCount. Clothes
 * swaps replace a selectRoles entry with an object from the clothesList cache, and the selected
 * pet model is shown under PetmodelParent and cached by id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class HeroSelect : GameBasePanel
{

    public GameObject herosParent;
    public UISprite blackBroad;

    public GameObject touchBox;

    /// <summary>
    /// SwipeStart sets this flag, and the first Swipe callback or SwipeEnd clears it. A single drag
    /// therefore moves the carousel at most one hero, however many Swipe events it fires.
    /// </summary>
    private bool isSwipeActive;

    /// <summary>
    /// Callback type passed to ChangeHeroClothes. It is invoked once the new clothes object is in
    /// place.
    /// </summary>
    public delegate void ChangeHeroClothesFinish();

    /// <summary>
    /// Direction of the next turn as read by RoleSelectMove. Left turns by negative 45-degree steps
    /// and Rignt by positive ones. Default turns one positive step. LoadingHero turns by an amount
    /// computed from the loaded index alone.
    /// </summary>
    public enum CurrentGestrue
    {
        Left,
        Rignt,
        Default,
        LoadingHero

    }
    CurrentGestrue currentGesture = CurrentGestrue.Default;

    public GameObject flower, tree, cloud;
    public GameObject roleCenter;

    public GameObject PetmodelParent;
    public Transform bestviewforpetmodel;

    LoopLink<GameObject> heros = new LoopLink<GameObject>();

    /// <summary>
    /// Hero objects in carousel order. heroIndex, currentIndex and PlayerSession.CurrentHeroIndex
    /// all hold an index into this list. ChangeHeroClothes replaces entries in place, so the count
    /// stays at one object per loaded hero.
    /// </summary>
    List<GameObject> selectRoles = new List<GameObject>();

    /// <summary>
    /// Scene slots that hero objects are parented to. LoadingHero picks the slot by the hero's
    /// position in the sorted configuration list. ChangeHeroClothes picks it by the selectRoles
    /// index.
    /// </summary>
    public List<GameObject> parentList=new List<GameObject>();

    /// <summary>
    /// roleCenter's euler angles, captured at the start of each RoleSelectMove run. All four
    /// rotating objects interpolate from this one value. ChangeHero combines it with addAngle to
    /// snap an interrupted turn to its end.
    /// </summary>
    Vector3 currentAngles = Vector3.zero;

    /// <summary>
    /// Selected position in selectRoles, wrapping between 0 and maxHeroCount.
    /// </summary>
    private int heroIndex=0;
    /// <summary>
    /// Counted up once per loaded hero and then reduced by one. After loading it holds the last
    /// valid index rather than a count: with 8 heroes it is 7.
    /// </summary>
    private int maxHeroCount=0;

    Animator nowHeroAnimator;
    GameObject nowHeroGameObject;

    /// <summary>
    /// Animator parameter hashes, filled once in Awake so the idle cycle sets bools by integer id
    /// instead of hashing names on every call. The unsuffixed set is used for hero 1001. The
    /// suffixed sets are chosen per hero id in the idle methods, with 1004 and 1005 sharing the XHH
    /// set.
    /// </summary>
    private int isDisplay1;
    private int isDisplay1Over;
    private int isDisplay2;
    private int isDisplay3;
    private int isIdleEye;

    private int isDisplay1XHH;
    private int isDisplay2XHH;
    private int isDisplay3XHH;

    private int isDisplay1LYY;
    private int isDisplay2LYY;
    private int isDisplay2LYYOver;
    private int isDisplay3LYY;
    private int isDisplay4LYY;

    private int isDisplay1MYY;
    private int isDisplay2MYY;
    private int isDisplay3MYY;

    private int isDisplay1FYY;
    private int isDisplay2FYY;
    private int isDisplay3FYY;

    private int isDisplay1NYY;
    private int isDisplay2NYY;
    private int isDisplay3NYY;

    private int isDisplay1CZ;
    private int isDisplay2CZ;
    private int isDisplay3CZ;


    /// <summary>
    /// Pet instances keyed by pet id, so returning to a pet already shown reactivates it instead of
    /// creating another. LoadSelectPet creates this map.
    /// </summary>
    private Dictionary<int, GameObject> petmodelMap;

    /// <summary>
    /// The pet currently active. UpDateSelectPet hides it before another one is shown.
    /// </summary>
    private GameObject onShowpet;


    /// <summary>
    /// Cache of every hero and clothes object created here, searched by clothesId in
    /// GetClothesGameObjectByNameAndPath. An inactive entry is free to reuse; an active one is
    /// treated as in use.
    /// </summary>
    private List<HeroInfo> clothesList=new List<HeroInfo>();

    /// <summary>
    /// Held only during ChangeHeroClothes and cleared right after it is called.
    /// </summary>
    private ChangeHeroClothesFinish changeHeroClothesFinishFuc;


    /// <summary>
    /// Signed turn in degrees for the current or last RoleSelectMove run. Each rotating object
    /// multiplies it by its own speed factor.
    /// </summary>
    float addAngle = 45;
    /// <summary>
    /// Number of 45-degree steps for the next turn. OnChangeHero sets it to the jump distance, and
    /// RoleSelectMove resets it to 1 after reading it.
    /// </summary>
    int changeSteps = 1;

    /// <summary>
    /// Set in Awake, so the last HeroSelect to wake replaces any earlier one. getInstance returns
    /// null before any Awake has run.
    /// </summary>
    private static HeroSelect instance = null;
    public static HeroSelect getInstance()
    {
        return instance;
    }

    /// <summary>
    /// Duration of one carousel turn in seconds. The four speed factors scale the turn per layer:
    /// with addAngle 45, heroSpeed 1 and cloudSpeed 0.5, the hero ring turns 45 degrees while the
    /// cloud layer turns 22.5.
    /// </summary>
    public float totalTime = 0.5f;
    public float treeSpeed = 1;
    public float flowerSpeed = 1;
    public float heroSpeed=1;
    public float cloudSpeed = 1;

    void Awake()
    {
        instance = this;

        isDisplay1 = Animator.StringToHash("isDisplay1");
        isDisplay1Over = Animator.StringToHash("isDisplay1Over");
        isDisplay2 = Animator.StringToHash("isDisplay2");
        isDisplay3 = Animator.StringToHash("isDisplay3");
        isIdleEye = Animator.StringToHash("isIdleEye");

        isDisplay1XHH=Animator.StringToHash("isDisplay1XHH");
        isDisplay2XHH = Animator.StringToHash("isDisplay2XHH");
        isDisplay3XHH = Animator.StringToHash("isDisplay3XHH");

        isDisplay1LYY = Animator.StringToHash("isDisplay1LYY");
        isDisplay2LYY = Animator.StringToHash("isDisplay2LYY");
        isDisplay2LYYOver = Animator.StringToHash("isDisplay2LYYOver");
        isDisplay3LYY = Animator.StringToHash("isDisplay3LYY");
        isDisplay4LYY = Animator.StringToHash("isDisplay4LYY");

        isDisplay1MYY = Animator.StringToHash("isDisplay1MYY");
        isDisplay2MYY = Animator.StringToHash("isDisplay2MYY");
        isDisplay3MYY = Animator.StringToHash("isDisplay3MYY");

        isDisplay1FYY = Animator.StringToHash("isDisplay1FYY");
        isDisplay2FYY = Animator.StringToHash("isDisplay2FYY");
        isDisplay3FYY = Animator.StringToHash("isDisplay3FYY");

        isDisplay1NYY = Animator.StringToHash("isDisplay1NYY");
        isDisplay2NYY = Animator.StringToHash("isDisplay2NYY");
        isDisplay3NYY = Animator.StringToHash("isDisplay3NYY");

        isDisplay1CZ = Animator.StringToHash("isDisplay1CZ");
        isDisplay2CZ = Animator.StringToHash("isDisplay2CZ");
        isDisplay3CZ = Animator.StringToHash("isDisplay3CZ");

    }

    /// <summary>
    /// Swipe handlers are attached while the panel is enabled and detached on disable or destroy.
    /// Removing a handler that is not attached has no effect, so UnsubscribeEvent can run on both
    /// paths.
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_SwipeEnd += SwipeEnd;
        EasyTouch.On_Swipe += Swipe;
        EasyTouch.On_SwipeStart += SwipeStart;
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeEnd -= SwipeEnd;
        EasyTouch.On_Swipe -= Swipe;
        EasyTouch.On_SwipeStart -= SwipeStart;
    }

    void SwipeStart(Gesture gesture)
    {
        isSwipeActive = true;
    }

    void SwipeEnd(Gesture gesture)
    {
        isSwipeActive = false;
    }

    void Swipe(Gesture gesture)
    {
        // Only the first Swipe after SwipeStart acts. Clearing the flag here makes the rest of
        // that drag ignored.
        if (!isSwipeActive)
        {
            return;
        }

        isSwipeActive = false;
        // Swipes are ignored while the game runs below a quarter of normal speed.
        if (Time.timeScale < 0.25f)
        {
            return;
        }
        // A left swipe advances to the next index and turns positive (Rignt). From the last index
        // it wraps to 0: with maxHeroCount 7, index 7 becomes 0.
        if (gesture.swipe == EasyTouch.SwipeType.Left)
        {
            // Selection is blocked while a mask is shown or while IsUnClockGuide is 1. These
            // checks apply to swipes only, not to OnHeroMoveLeft or OnHeroMoveRight.
            if (PlayerSession.getInstance().IsShowMask)
            {
                return;
            }

            if (PlayerSession.getInstance().IsUnClockGuide == 1)
            {
                return;
            }


            if (heroIndex == maxHeroCount)
            {
                heroIndex = 0;
            }
            else
            {
                heroIndex++;
            }
            currentGesture = CurrentGestrue.Rignt;
            ChangeHero(heroIndex);
        }
        // A right swipe goes back one index and turns negative (Left), wrapping from 0 to
        // maxHeroCount.
        if (gesture.swipe == EasyTouch.SwipeType.Right)
        {
            if (PlayerSession.getInstance().IsShowMask)
            {
                return;
            }

            if (PlayerSession.getInstance().IsUnClockGuide == 1)
            {
                return;
            }

            if (heroIndex == 0)
            {
                heroIndex = maxHeroCount;
            }
            else
            {
                heroIndex--;
            }
            currentGesture = CurrentGestrue.Left;
            ChangeHero(heroIndex);
        }


    }

    /// <summary>
    /// Same index step and direction as a left swipe, but without the swipe flag, time-scale or
    /// session guards.
    /// </summary>
    public void OnHeroMoveLeft()
    {
        if (heroIndex == maxHeroCount)
        {
            heroIndex = 0;
        }
        else
        {
            heroIndex++;
        }
        currentGesture = CurrentGestrue.Rignt;
        ChangeHero(heroIndex);
    }

    /// <summary>
    /// Same index step and direction as a right swipe, but without the swipe flag, time-scale or
    /// session guards.
    /// </summary>
    public void OnHeroMoveRight()
    {
        if (heroIndex == 0)
        {
            heroIndex = maxHeroCount;
        }
        else
        {
            heroIndex--;
        }
        currentGesture = CurrentGestrue.Left;
        ChangeHero(heroIndex);
    }

    /// <summary>
    /// Both loaders wait one frame before doing any work.
    /// </summary>
    void Start()
    {

        StartCoroutine(LoadingHero());
        StartCoroutine(LoadSelectPet());



    }

    IEnumerator LoadSelectPet()
    {

        // petmodelMap is created only here, one frame after Start. A SelectPetId of 0 means no pet
        // is shown.
        yield return null;
        petmodelMap = new Dictionary<int, GameObject>();
        int selectid = PlayerSession.getInstance().SelectPetId;
        if (selectid!=0)
        {
        loadAndshowSelectPet(selectid);
        }

    }

    /// <summary>
    /// Looks the pet model up by id through LoadXMLUtl, which writes the result into temp by ref.
    /// It then builds, caches and shows the pet. The map key is the found model's ID, and
    /// Dictionary.Add throws on a repeated key, so callers must check the map first, as
    /// UpDateSelectPet does.
    /// </summary>
    private void loadAndshowSelectPet(int selectid)
    {
        Model temp = new Model();
        LoadXMLUtl.GetModelByID(PlayerSession.getInstance().GetPetsModelList().ToArray(), selectid, ref temp);
        PetsModel tempmodel = temp as PetsModel;
        Transform createpet = CreatePetGameObject(tempmodel);
        petmodelMap.Add(tempmodel.ID, createpet.gameObject);
        createpet.gameObject.SetActive(true);
        onShowpet = createpet.gameObject;



    }

    /// <summary>
    /// Instantiates the pet prefab under PetmodelParent and copies the local position, rotation and
    /// scale of bestviewforpetmodel. The new object and all its children get PetmodelParent's
    /// layer. It is returned inactive; the caller activates it.
    /// </summary>
    private Transform CreatePetGameObject(PetsModel pet)
    {
        PetsModelRemote curpet = pet;
        GameObject instanceRequest = GameAssetPool.GetInstance().GetPrefab(curpet.GetTittle(), curpet.GetPrefabPath());


        Transform createPet = GameObjectUtil.InstantiateObject(instanceRequest.transform);

        createPet.parent = PetmodelParent.transform;
        createPet.gameObject.SetActive(false);
        int selectLayer = PetmodelParent.layer;
        createPet.gameObject.layer = selectLayer;
        createPet.transform.localPosition = bestviewforpetmodel.transform.localPosition;
        createPet.transform.localRotation = bestviewforpetmodel.transform.localRotation;
        createPet.transform.localScale = bestviewforpetmodel.transform.localScale;

        GameObjectUtil.CopyParentLayerToChildren(createPet);

        return createPet;

    }


    /// <summary>
    /// Hides the current pet, then shows the newly selected one: a cached instance is reactivated,
    /// otherwise a new one is created. With SelectPetId 0 no pet is shown afterwards. This relies
    /// on LoadSelectPet having already created petmodelMap.
    /// </summary>
    public void UpDateSelectPet()
    {
        int selectid = PlayerSession.getInstance().SelectPetId;
        if (onShowpet!=null)
        {
            onShowpet.SetActive(false);
        }
        if (selectid == 0)
        {
            return;
        }
        GameObject show;

        petmodelMap.TryGetValue(selectid, out show);

        if (show != null)
        {
            show.SetActive(true);
            onShowpet = show;
        }
        else
        {
            loadAndshowSelectPet(selectid);
        }

    }

    /// <summary>
    /// Builds the carousel one hero per frame, so the load is spread over several frames. It then
    /// picks the starting index and turns the carousel to it.
    /// </summary>
    IEnumerator LoadingHero()
    {
        yield return null;
        List<HeroModel> heroList = ConfigContext.GetInstance().GetHeroList();

        // Heroes are sorted by getOrder, and only REMOTE heroes get an object. selectRoles
        // therefore holds them in that sorted order.
        List<HeroModel> tempList = heroList.OrderBy(s => s.getOrder()).ToList();

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].GetHeroType() == HeroModel.HeroType.REMOTE)
            {
                HeroModel pModel = PlayerSession.getInstance().GetHeroModelById(tempList[i].Id);
                // A saved clothes id of 0 means none has been chosen yet. In that case the hero's
                // first listed clothes is used and saved. If that clothes is marked
                // moRenUnlockClothes, both it and its owner hero are also unlocked.
                int clothesId = 0;
                if (pModel.NowSelectClothesId==0)
                {
                    clothesId = tempList[i].getClothesList()[0];
                    PlayerSession.getInstance().SaveNowHeroSelectClothesId(tempList[i].Id, clothesId);
                    ClothesModel cmodel = ConfigContext.GetInstance().GetClothesModelById(clothesId);
                    if (cmodel.getIsMoRen()==MyParameter.moRenUnlockClothes)
                    {
                        PlayerSession.getInstance().SaveClothesIsUnlock(clothesId);
                        PlayerSession.getInstance().SaveHeroUnlockInfoById(cmodel.getClotheOwner());
                    }

                }else
                {
                    clothesId = pModel.NowSelectClothesId;
                }

                // The object comes from the clothesList cache or a new instance. It is placed at
                // the origin of the slot at sorted position i, and its HeroInfo receives the
                // hero's id, lock state and audio.
                GameObject prefab = GetClothesGameObjectByNameAndPath(clothesId);
                Transform heroObject = prefab.transform;
                heroObject.parent = parentList[i].transform;
                heroObject.transform.localPosition = Vector3.zero;
                heroObject.transform.localEulerAngles = Vector3.zero;
                heroObject.transform.localScale = heroObject.transform.localScale * 1f;
                HeroInfo heroInfo= heroObject.GetComponent<HeroInfo>();
                heroInfo.Id = tempList[i].Id;
                heroInfo.IsUnlock = tempList[i].IsUnLock;
                heroInfo.setAudioStr(tempList[i].getAudioStr());
                clothesList.Add(heroInfo);
                selectRoles.Add(heroObject.gameObject);
                // xyyIndex records the sorted position i of the hero whose id equals
                // MyParameter.xyyHeroId.
                if (pModel.Id==MyParameter.xyyHeroId)
                {
                    PlayerSession.getInstance().xyyIndex = i;
                }
                maxHeroCount++;
                yield return null;
            }
        }
        // Turns the count into the last valid index used for wrapping.
        maxHeroCount--;

        // On every sixth game (PlayGameTimes 6, 12, 18 and so on, but not 0), the carousel starts
        // on the first still-locked hero in the fixed id order 1005, 1003, 1002, 1004, 1006, 1008,
        // 1001, 1009. If all are unlocked, or in any other game, it uses the saved
        // CurrentHeroIndex. getOrder is treated as 1-based: a hero with order 3 starts at index 2.
        if (PlayerSession.getInstance().PlayGameTimes%6==0 &&PlayerSession.getInstance().PlayGameTimes!=0)
        {
            HeroModel heroModelXXX = ConfigContext.GetInstance().GetHeroByID(1005);
            HeroModel pModelXXX = PlayerSession.getInstance().GetHeroModelById(1005);
            if (pModelXXX.IsUnLock==0)
            {
                heroIndex = heroModelXXX.getOrder()-1;
                Debug.Log("xxx");
            }
            else
            {
                HeroModel heroModelLYY = ConfigContext.GetInstance().GetHeroByID(1003);
                HeroModel pModelLYY = PlayerSession.getInstance().GetHeroModelById(1003);
                if (pModelLYY.IsUnLock == 0)
                {
                    heroIndex = heroModelLYY.getOrder() - 1;
                    Debug.Log("lyy");
                }
                else
                {
                    HeroModel heroModelMYY = ConfigContext.GetInstance().GetHeroByID(1002);
                    HeroModel pModelMYY = PlayerSession.getInstance().GetHeroModelById(1002);
                    if (pModelMYY.IsUnLock == 0)
                    {
                        heroIndex = heroModelMYY.getOrder() - 1;
                        Debug.Log("myy");
                    }
                    else
                    {
                        HeroModel heroModelXHH = ConfigContext.GetInstance().GetHeroByID(1004);
                        HeroModel pModelXHH = PlayerSession.getInstance().GetHeroModelById(1004);
                        if (pModelXHH.IsUnLock == 0)
                        {
                            heroIndex = heroModelXHH.getOrder() - 1;
                            Debug.Log("xhh");
                        }
                        else
                        {
                            HeroModel heroModelFYY = ConfigContext.GetInstance().GetHeroByID(1006);
                            HeroModel pModelFYY = PlayerSession.getInstance().GetHeroModelById(1006);
                            if (pModelFYY.IsUnLock == 0)
                            {
                                heroIndex = heroModelFYY.getOrder() - 1;
                                Debug.Log("fyy");
                            }
                            else
                            {
                                HeroModel heroModelNYY = ConfigContext.GetInstance().GetHeroByID(1008);
                                HeroModel pModelNYY = PlayerSession.getInstance().GetHeroModelById(1008);
                                if (pModelNYY.IsUnLock == 0)
                                {
                                    heroIndex = heroModelNYY.getOrder() - 1;
                                    Debug.Log("nyy");
                                }
                                else
                                {
                                    HeroModel heroModelXYY = ConfigContext.GetInstance().GetHeroByID(1001);
                                    HeroModel pModelXYY = PlayerSession.getInstance().GetHeroModelById(1001);
                                    if (pModelXYY.IsUnLock == 0)
                                    {
                                        heroIndex = heroModelXYY.getOrder() - 1;
                                        Debug.Log("xyy");
                                    }
                                    else
                                    {
                                        HeroModel heroModelCZ = ConfigContext.GetInstance().GetHeroByID(1009);
                                        HeroModel pModelCZ = PlayerSession.getInstance().GetHeroModelById(1009);
                                        if (pModelCZ.IsUnLock == 0)
                                        {
                                            heroIndex = heroModelCZ.getOrder() - 1;
                                            Debug.Log("cz");
                                        }
                                        else
                                        {
                                            heroIndex = PlayerSession.getInstance().CurrentHeroIndex;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        else
        {
            heroIndex = PlayerSession.getInstance().CurrentHeroIndex;
        }


        // LoadingHero makes RoleSelectMove compute the turn from the index alone rather than from
        // a step count.
        currentGesture = CurrentGestrue.LoadingHero;
        ChangeHero(heroIndex);


    }

    /// <summary>
    /// Swaps the hero at nowHeroIndex for the object of clothesId. If that clothes object is
    /// already active, no swap happens and IsNowChangeClothes is cleared instead. Otherwise the old
    /// object is hidden but stays in clothesList for reuse. The new object takes its slot, its id,
    /// lock state and audio, and is stamped with clothesId so later lookups find it.
    /// </summary>
    public void ChangeHeroClothes(int clothesId, ChangeHeroClothesFinish fuction, int nowHeroIndex)
    {
        changeHeroClothesFinishFuc = fuction;

        int index = nowHeroIndex;

        GameObject prefab = GetClothesGameObjectByNameAndPath(clothesId);
        if (prefab==null)
        {
            PlayerSession.getInstance().IsNowChangeClothes = false;
            return;
        }

        Transform heroObject = prefab.transform;
        selectRoles[index].SetActive(false);
        heroObject.parent = parentList[index].transform;
        heroObject.transform.localPosition = Vector3.zero;
        heroObject.transform.localEulerAngles = Vector3.zero;
        heroObject.transform.localScale *= 1f;


        HeroInfo dHero = heroObject.GetComponent<HeroInfo>();
        HeroInfo oldHero = selectRoles[index].GetComponent<HeroInfo>();

        dHero.Id = oldHero.Id;
        dHero.IsUnlock = oldHero.IsUnlock;
        dHero.setAudioStr(oldHero.getAudioStr());

        dHero.clothesId = clothesId;


        heroObject.gameObject.SetActive(true);
        selectRoles[index] = heroObject.gameObject;

        // Restarts the idle cycle on the new object. PlayIdleAnimation cancels any pending steps
        // aimed at the old animator.
        PlayIdleAnimation(selectRoles[index]);

        // The callback runs at most once per swap and is dropped afterwards.
        if (changeHeroClothesFinishFuc!=null)
        {
            changeHeroClothesFinishFuc();
            changeHeroClothesFinishFuc = null;
        }

    }


    /// <summary>
    /// Returns a ready object for clothesId. The first clothesList entry with that id decides: it
    /// is reused if inactive, and null is returned if it is active. With no matching entry, the
    /// prefab named by the clothes config is instantiated, cached, activated and shrunk to 0.8 of
    /// its prefab scale. Reused objects keep whatever scale they already have.
    /// </summary>
    private GameObject GetClothesGameObjectByNameAndPath(int clothesId)
    {

        for (int i = 0; i < clothesList.Count; i++)
        {
            if (clothesList[i].clothesId==clothesId &&!clothesList[i].gameObject.activeSelf)
            {
                return clothesList[i].gameObject;
            }else if(clothesList[i].clothesId == clothesId && clothesList[i].gameObject.activeSelf)
            {
                return null;
            }
        }

        ClothesModel clothesModel=ConfigContext.GetInstance().GetClothesModelById(clothesId);
        GameObject prefab=GameAssetPool.GetInstance().GetPrefab(clothesModel.getClothesName(), clothesModel.getAssetPass());
        Transform temp= GameObjectUtil.InstantiateObject(prefab.transform);
        clothesList.Add(temp.GetComponent<HeroInfo>());
        temp.gameObject.SetActive(true);
        temp.localScale = temp.localScale*0.8f;
        return temp.gameObject;
    }


    /// <summary>
    /// Jumps straight to the index given in str. The direction comes from comparing it with the
    /// current index, and changeSteps from the distance: going from 1 to 4 turns Rignt by 3 steps,
    /// 135 degrees. Choosing the current index gives Rignt with 0 steps, so the carousel does not
    /// turn. int.Parse throws if str is not an integer.
    /// </summary>
    public void OnChangeHero(string str)
    {

        if (heroIndex > int.Parse(str))
        {
            currentGesture = CurrentGestrue.Left;
        }
        else
        {
            currentGesture = CurrentGestrue.Rignt;
        }
        changeSteps = Mathf.Abs(heroIndex - int.Parse(str));
        heroIndex = int.Parse(str);

        int index = int.Parse(str);
        ChangeHero(index);
    }

    /// <summary>
    /// Index from the last ChangeHero call. RoleSelectMove reads it for the LoadingHero turn.
    /// </summary>
    int currentIndex = 0;

    /// <summary>
    /// Commits a selection. It stores the index in PlayerSession, refreshes the menu's selection
    /// point and hero info, sets selectHeroId from the hero's HeroInfo, and restarts the idle cycle
    /// before starting the turn. index must be valid for selectRoles.
    /// </summary>
    public void ChangeHero(int index)
    {
        currentIndex = index;
        PlayerSession.getInstance().CurrentHeroIndex = index;
        MainMenuPanel.main.ChangeHeroSelectPoint();
        PlayerSession.getInstance().selectHeroId = selectRoles[index].GetComponent<HeroInfo>().id;
        nowHeroGameObject=selectRoles[index];
        PlayIdleAnimation(selectRoles[index]);
        // The turn is started by name so it can be stopped by name here; a new selection cancels
        // any turn still running.
        StopCoroutine("RoleSelectMove");

        // A z angle that is not a multiple of 45 means the previous turn was stopped partway. All
        // four objects first snap to that turn's end, computed from currentAngles plus the old
        // addAngle, so the new turn starts from a whole step. For example, a turn from 0 by 45
        // stopped at z 20 jumps to 45 first.
        if (roleCenter.transform.localEulerAngles.z%45!=0)
        {
            roleCenter.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * heroSpeed);
            flower.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * flowerSpeed);
            tree.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * treeSpeed);
            cloud.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * cloudSpeed);

            if(ChangeClothesController.getInstance()!=null)
            {
                ChangeClothesController.getInstance().isChangeActive = false;
            }
        }

        

        StartCoroutine("RoleSelectMove");

        MainMenuPanel.main.OnShowHeroInfo();
    }

    /// <summary>
    /// Turns the four objects over totalTime seconds, starting from roleCenter's current angles.
    /// Only z changes; each object's end angle is that start plus addAngle times its speed.
    /// </summary>
    IEnumerator RoleSelectMove()
    {
        float currentTime = 0;
        switch (currentGesture)
        {
            case CurrentGestrue.Left:
                addAngle = -45 * changeSteps;
                break;
            case CurrentGestrue.Rignt:
                addAngle = 45 * changeSteps;
                break;
            case CurrentGestrue.Default:
                addAngle = 45;
                break;
            // On load, the turn goes from the start angle straight to the index. Indices below 4
            // turn forward 45 degrees per index; the others turn back 45 per remaining hero. With
            // 8 heroes, index 2 gives 90 and index 6 gives -90.
            case CurrentGestrue.LoadingHero:
                if (currentIndex<4)
                {
                    addAngle = 45*currentIndex;
                }else
                {
                    addAngle = -45 * (selectRoles.Count-currentIndex);
                }
                
                break;
            default:
                break;
        }
        // Resets the step count so the next swipe or move turns a single step.
        changeSteps = 1;
        currentAngles = roleCenter.transform.localEulerAngles;
        while (currentTime <= totalTime)
        {
            // Fraction of totalTime elapsed. At 0.25 s of a 0.5 s turn by 45 degrees, the ring is
            // 22.5 degrees along.
            float CalTime = currentTime / totalTime;

            roleCenter.transform.localEulerAngles = Vector3.Lerp(currentAngles, new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle*heroSpeed), CalTime);
            flower.transform.localEulerAngles = Vector3.Lerp(currentAngles, new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * flowerSpeed), CalTime);
            tree.transform.localEulerAngles = Vector3.Lerp(currentAngles, new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * treeSpeed), CalTime);
            cloud.transform.localEulerAngles = Vector3.Lerp(currentAngles, new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * cloudSpeed), CalTime);
            currentTime = currentTime + Time.deltaTime;
            yield return null;
        }
        // Sets the exact end angles, because the loop's last frame can stop at a fraction below 1.
        roleCenter.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * heroSpeed);
        flower.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * flowerSpeed);
        tree.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * treeSpeed);
        cloud.transform.localEulerAngles = new Vector3(currentAngles.x, currentAngles.y, currentAngles.z + addAngle * cloudSpeed);
        // Once the turn has settled, clears isChangeActive on ChangeClothesController if one
        // exists.
        if (ChangeClothesController.getInstance() != null)
        {
            ChangeClothesController.getInstance().isChangeActive = false;
        }

    }

    /// <summary>
    /// The selected hero's voice is skipped while IsStartGameClickPop is set.
    /// </summary>
    private void PlayAudio()
    {
        if (PlayerSession.getInstance().IsStartGameClickPop)
        {
            return;
        }

        nowHeroGameObject.GetComponent<HeroInfo>().PlayVoice();
    }

    /// <summary>
    /// Cancels every pending idle step by name, then starts again at stage one. This keeps steps
    /// scheduled for the previous hero from driving the new animator. Each idle method reads
    /// selectHeroId at the moment it runs.
    /// </summary>
    private void PlayIdleAnimation(GameObject nowHero)
    {
        nowHeroAnimator = nowHero.GetComponent<Animator>();
        CancelInvoke("IdleDisplay1");
        CancelInvoke("IdleDisplay2");
        CancelInvoke("IdleDisplay3");
        CancelInvoke("IdleDisplayEye");
        CancelInvoke("PlayIdle2");
        CancelInvoke("PlayIdle3");
        CancelInvoke("PlayIdleEye");
        CancelInvoke("PlayerIdle1");
        CancelInvoke("XYYDisplay1Over");

        PlayerIdle1();
    }

    /// <summary>
    /// First stage of the idle loop. It plays the voice, sets the hero's first display bool, clears
    /// that bool 0.1 or 0.2 s later via IdleDisplay1, and schedules stage two. The loop runs
    /// PlayerIdle1, PlayIdle2, PlayIdle3, PlayIdleEye and back; for hero 1004 one round takes 3 + 5
    /// + 3 + 3 = 14 s. An id with no case schedules nothing, and the loop stops.
    /// </summary>
    private void PlayerIdle1()
    {
        PlayAudio();
        int a = PlayerSession.getInstance().selectHeroId;
        switch (a)
        {
            case 1001:
                nowHeroAnimator.SetBool(isDisplay1, true);
                nowHeroAnimator.SetBool(isDisplay2, false);
                nowHeroAnimator.SetBool(isDisplay3, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1",0.2f);
                // Hero 1001 reaches stage two through XYYDisplay1Over, 3 s and then 2 s later, so
                // its full round takes 15 s.
                Invoke("XYYDisplay1Over", 3f);
                break;
            case 1002:
                nowHeroAnimator.SetBool(isDisplay1MYY, true);
                nowHeroAnimator.SetBool(isDisplay2MYY, false);
                nowHeroAnimator.SetBool(isDisplay3MYY, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1", 0.2f);
                Invoke("PlayIdle2", 4f);
                break;
            case 1003:
                nowHeroAnimator.SetBool(isDisplay1LYY, true);
                nowHeroAnimator.SetBool(isDisplay2LYY, false);
                nowHeroAnimator.SetBool(isDisplay3LYY, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1", 0.2f);
                Invoke("PlayIdle2", 4f);
                break;
            case 1004:
                nowHeroAnimator.SetBool(isDisplay1XHH, true);
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1", 0.1f);
                Invoke("PlayIdle2",3f);
                break;
            case 1005:
                nowHeroAnimator.SetBool(isDisplay1XHH, true);
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1", 0.1f);
                Invoke("PlayIdle2", 3f);
                break;
            case 1006:
                nowHeroAnimator.SetBool(isDisplay1FYY, true);
                nowHeroAnimator.SetBool(isDisplay2FYY, false);
                nowHeroAnimator.SetBool(isDisplay3FYY, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1", 0.1f);
                Invoke("PlayIdle2", 3f);
                break;
            case 1008:
                nowHeroAnimator.SetBool(isDisplay1NYY, true);
                nowHeroAnimator.SetBool(isDisplay2NYY, false);
                nowHeroAnimator.SetBool(isDisplay3NYY, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1", 0.1f);
                Invoke("PlayIdle2", 3f);
                break;
            case 1009:
                nowHeroAnimator.SetBool(isDisplay1CZ, true);
                nowHeroAnimator.SetBool(isDisplay2CZ, false);
                nowHeroAnimator.SetBool(isDisplay3CZ, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay1", 0.1f);
                Invoke("PlayIdle2", 3f);
                break;
            default:
                break;
        }


    }

    /// <summary>
    /// Clears the current hero's first display bool after its short pulse, so each bool stays true
    /// only briefly.
    /// </summary>
    private void IdleDisplay1()
    {
      
        switch (PlayerSession.getInstance().selectHeroId)
        {
            case 1001:
                nowHeroAnimator.SetBool(isDisplay1, false);
                break;
            case 1002:
                nowHeroAnimator.SetBool(isDisplay1MYY, false);
                break;
            case 1003:
                nowHeroAnimator.SetBool(isDisplay1LYY, false);
                break;
            case 1004:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                break;
            case 1005:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                break;
            case 1006:
                nowHeroAnimator.SetBool(isDisplay1FYY, false);
                break;
            case 1008:
                nowHeroAnimator.SetBool(isDisplay1NYY, false);
                break;
            case 1009:
                nowHeroAnimator.SetBool(isDisplay1CZ, false);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Sets isDisplay1Over for hero 1001 and moves on to stage two 2 s later. IdleDisplay2 clears
    /// the bool again.
    /// </summary>
    private void XYYDisplay1Over()
    {
        nowHeroAnimator.SetBool(isDisplay1Over, true);
        Invoke("PlayIdle2",2f);
    }

    /// <summary>
    /// Second stage: clears the first bool, raises the second, schedules its clearing and schedules
    /// stage three. Hero 1003 also raises isDisplay2LYYOver, which IdleDisplay2 clears, while
    /// isDisplay2LYY stays true until PlayIdle3.
    /// </summary>
    private void PlayIdle2()
    {
        switch (PlayerSession.getInstance().selectHeroId)
        {
            case 1001:
                nowHeroAnimator.SetBool(isDisplay2, true);
                nowHeroAnimator.SetBool(isDisplay3, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 1f);
                Invoke("PlayIdle3", 4f);
                break;
            case 1002:
                nowHeroAnimator.SetBool(isDisplay1MYY, false);
                nowHeroAnimator.SetBool(isDisplay2MYY, true);
                nowHeroAnimator.SetBool(isDisplay3MYY, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 0.2f);
                Invoke("PlayIdle3", 4f);
                break;
            case 1003:
                nowHeroAnimator.SetBool(isDisplay1LYY, false);
                nowHeroAnimator.SetBool(isDisplay2LYY, true);
                nowHeroAnimator.SetBool(isDisplay3LYY, false);
                nowHeroAnimator.SetBool(isDisplay2LYYOver, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 0.1f);
                Invoke("PlayIdle3", 3f);
                break;
            case 1004:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                nowHeroAnimator.SetBool(isDisplay2XHH, true);
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 0.2f);
                Invoke("PlayIdle3", 5f);
                break;
            case 1005:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                nowHeroAnimator.SetBool(isDisplay2XHH, true);
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 0.2f);
                Invoke("PlayIdle3", 5f);
                break;
            case 1006:
                nowHeroAnimator.SetBool(isDisplay1FYY, false);
                nowHeroAnimator.SetBool(isDisplay2FYY, true);
                nowHeroAnimator.SetBool(isDisplay3FYY, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 0.2f);
                Invoke("PlayIdle3", 5f);
                break;
            case 1008:
                nowHeroAnimator.SetBool(isDisplay1NYY, false);
                nowHeroAnimator.SetBool(isDisplay2NYY, true);
                nowHeroAnimator.SetBool(isDisplay3NYY, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 0.2f);
                Invoke("PlayIdle3", 5f);
                break;
            case 1009:
                nowHeroAnimator.SetBool(isDisplay1CZ, false);
                nowHeroAnimator.SetBool(isDisplay2CZ, true);
                nowHeroAnimator.SetBool(isDisplay3CZ, false);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay2", 0.2f);
                Invoke("PlayIdle3", 5f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clears the second-stage pulse. For 1001 it also clears isDisplay1Over; for 1003 it clears
    /// only the Over bool.
    /// </summary>
    private void IdleDisplay2()
    {
        switch (PlayerSession.getInstance().selectHeroId)
        {
            case 1001:
                nowHeroAnimator.SetBool(isDisplay2, false);
                nowHeroAnimator.SetBool(isDisplay1Over, false);
                break;
            case 1002:
                nowHeroAnimator.SetBool(isDisplay2MYY, false);
                break;
            case 1003:
                nowHeroAnimator.SetBool(isDisplay2LYYOver, false);
                break;
            case 1004:
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                break;
            case 1005:
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                break;
            case 1006:
                nowHeroAnimator.SetBool(isDisplay2FYY, false);
                break;
            case 1008:
                nowHeroAnimator.SetBool(isDisplay2NYY, false);
                break;
            case 1009:
                nowHeroAnimator.SetBool(isDisplay2CZ, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Third stage. Hero 1003 uses isDisplay4LYY here, and IdleDisplay3 clears it again.
    /// </summary>
    private void PlayIdle3()
    {

        switch (PlayerSession.getInstance().selectHeroId)
        {
            case 1001:
                nowHeroAnimator.SetBool(isDisplay1, false);
                nowHeroAnimator.SetBool(isDisplay2, false);
                nowHeroAnimator.SetBool(isDisplay3, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 1f);
                Invoke("PlayIdleEye", 3f);
                break;
            case 1002:
                nowHeroAnimator.SetBool(isDisplay1MYY, false);
                nowHeroAnimator.SetBool(isDisplay2MYY, false);
                nowHeroAnimator.SetBool(isDisplay3MYY, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 0.3f);
                Invoke("PlayIdleEye", 5f);
                break;
            case 1003:
                nowHeroAnimator.SetBool(isDisplay1LYY, false);
                nowHeroAnimator.SetBool(isDisplay2LYY, false);
                nowHeroAnimator.SetBool(isDisplay4LYY, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 0.3f);
                Invoke("PlayIdleEye", 3f);
                break;
            case 1004:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                nowHeroAnimator.SetBool(isDisplay3XHH, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 0.3f);
                Invoke("PlayIdleEye", 3f);
                break;
            case 1005:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                nowHeroAnimator.SetBool(isDisplay3XHH, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 0.3f);
                Invoke("PlayIdleEye", 3f);
                break;
            case 1006:
                nowHeroAnimator.SetBool(isDisplay1FYY, false);
                nowHeroAnimator.SetBool(isDisplay2FYY, false);
                nowHeroAnimator.SetBool(isDisplay3FYY, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 0.3f);
                Invoke("PlayIdleEye", 3f);
                break;
            case 1008:
                nowHeroAnimator.SetBool(isDisplay1NYY, false);
                nowHeroAnimator.SetBool(isDisplay2NYY, false);
                nowHeroAnimator.SetBool(isDisplay3NYY, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 0.3f);
                Invoke("PlayIdleEye", 3f);
                break;
            case 1009:
                nowHeroAnimator.SetBool(isDisplay1CZ, false);
                nowHeroAnimator.SetBool(isDisplay2CZ, false);
                nowHeroAnimator.SetBool(isDisplay3CZ, true);
                nowHeroAnimator.SetBool(isIdleEye, false);
                Invoke("IdleDisplay3", 0.3f);
                Invoke("PlayIdleEye", 3f);
                break;
            default:
                break;
        }
    }


    private void IdleDisplay3()
    {
        switch (PlayerSession.getInstance().selectHeroId)
        {
            case 1001:
                nowHeroAnimator.SetBool(isDisplay3, false);
                break;
            case 1002:
                nowHeroAnimator.SetBool(isDisplay3MYY, false);
                break;
            case 1003:
                nowHeroAnimator.SetBool(isDisplay4LYY, false);
                break;
            case 1004:
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                break;
            case 1005:
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                break;
            case 1006:
                nowHeroAnimator.SetBool(isDisplay3FYY, false);
                break;
            case 1008:
                nowHeroAnimator.SetBool(isDisplay3NYY, false);
                break;
            case 1009:
                nowHeroAnimator.SetBool(isDisplay3CZ, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Final stage. It clears the hero's display bools and raises isIdleEye for a 0.3 s pulse (0.5
    /// s for 1002). It then schedules PlayerIdle1 3 s later (4 s for 1002) to start the next round.
    /// </summary>
    private void PlayIdleEye()
    {
        switch (PlayerSession.getInstance().selectHeroId)
        {
            case 1001:
                nowHeroAnimator.SetBool(isDisplay1, false);
                nowHeroAnimator.SetBool(isDisplay2,false);
                nowHeroAnimator.SetBool(isDisplay3,false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.3f);
                Invoke("PlayerIdle1", 3f);
                break;
            case 1002:
                nowHeroAnimator.SetBool(isDisplay1MYY, false);
                nowHeroAnimator.SetBool(isDisplay2MYY, false);
                nowHeroAnimator.SetBool(isDisplay3MYY, false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.5f);
                Invoke("PlayerIdle1", 4f);
                break;
            case 1003:
                nowHeroAnimator.SetBool(isDisplay1LYY, false);
                nowHeroAnimator.SetBool(isDisplay2LYY, false);
                nowHeroAnimator.SetBool(isDisplay3LYY, false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.3f);
                Invoke("PlayerIdle1", 3f);
                break;
            case 1004:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.3f);
                Invoke("PlayerIdle1", 3f);
                break;
            case 1005:
                nowHeroAnimator.SetBool(isDisplay1XHH, false);
                nowHeroAnimator.SetBool(isDisplay2XHH, false);
                nowHeroAnimator.SetBool(isDisplay3XHH, false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.3f);
                Invoke("PlayerIdle1", 3f);
                break;
            case 1006:
                nowHeroAnimator.SetBool(isDisplay1FYY, false);
                nowHeroAnimator.SetBool(isDisplay2FYY, false);
                nowHeroAnimator.SetBool(isDisplay3FYY, false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.3f);
                Invoke("PlayerIdle1", 3f);
                break;
            case 1008:
                nowHeroAnimator.SetBool(isDisplay1NYY, false);
                nowHeroAnimator.SetBool(isDisplay2NYY, false);
                nowHeroAnimator.SetBool(isDisplay3NYY, false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.3f);
                Invoke("PlayerIdle1", 3f);
                break;
            case 1009:
                nowHeroAnimator.SetBool(isDisplay1CZ, false);
                nowHeroAnimator.SetBool(isDisplay2CZ, false);
                nowHeroAnimator.SetBool(isDisplay3CZ, false);
                nowHeroAnimator.SetBool(isIdleEye, true);
                Invoke("IdleDisplayEye", 0.3f);
                Invoke("PlayerIdle1", 3f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shared by every hero, since isIdleEye is a single parameter.
    /// </summary>
    private void IdleDisplayEye()
    {
        nowHeroAnimator.SetBool(isIdleEye,false);
    }

}
