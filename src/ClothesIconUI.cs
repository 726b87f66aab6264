/*
 * One clothes icon in the skin panel. UpdateUI gives it an id and sprite, and a click saves that
 * id as the hero's selection, moves the highlight here and asks HeroSelect to swap the model.
 * PlayerSession.IsNowChangeClothes blocks further changes until ChangeClothesFinish clears it and
 * refreshes the panel through SelectClothes.
 */
using UnityEngine;

public class ClothesIconUI : MonoBehaviour
{
    private int id;
    public UISprite clothesIcon;
    public Transform changeClothesButton;
    public GameObject clothesIconBG;

    public GameObject gideAnimator;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(changeClothesButton.gameObject).onClick += ChangeClothesHandler;

    }
    private void ChangeClothesHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MusicCommonAudioEnumType.ButtonClick);
        HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        // Clicking the clothes already selected does nothing.
        if (heroModel.NowSelectClothesId == id)
        {
            return;
        }
        ChangeClothesPanel.GetInstance().nowChangeClothesId = id;
        ClothesModel playerClothesModel = PlayerSession.getInstance().GetClothesModelById(id);
        // A change still running blocks a new one, though nowChangeClothesId has already been
        // written above.
        if (PlayerSession.getInstance().IsNowChangeClothes)
        {
            return;
        }
        DoChangeClothes(heroModel);
    }

    /// <summary>
    /// The same steps as DoChangeClothes, without saving the selection.
    /// </summary>
    private void ShowClothes()
    {
        PlayerSession.getInstance().IsNowChangeClothes = true;
        ChangeClothesPanel.GetInstance().DoCloseSelectBG();
        SetSelectBG(true);
        HeroSelect.getInstance().ChangeHeroClothes(id, ChangeClothesFinish, PlayerSession.getInstance().CurrentHeroIndex);
    }

    private void DoChangeClothes(HeroModel heroModel)
    {
        PlayerSession.getInstance().IsNowChangeClothes = true;
        PlayerSession.getInstance().SaveNowHeroSelectClothesId(heroModel.Id, id);

        // Clears every highlight, this icon's included, before lighting its own; in the other
        // order the event would switch it straight back off.
        ChangeClothesPanel.GetInstance().DoCloseSelectBG();
        SetSelectBG(true);
        HeroSelect.getInstance().ChangeHeroClothes(id, ChangeClothesFinish, PlayerSession.getInstance().CurrentHeroIndex);
    }
    private void ChangeClothesFinish()
    {
        PlayerSession.getInstance().IsNowChangeClothes = false;
        ChangeClothesPanel.GetInstance().SelectClothes(id, null);
    }
    public void UpdateUI(int closthId)
    {
        id = closthId;
        ClothesModel configClothes = ConfigContext.GetInstance().GetClothesModelById(closthId);
        clothesIcon.spriteName = configClothes.getIcon();
    }
    public void SetSelectBG(bool flag)
    {
        if (flag)
        {
            clothesIconBG.SetActive(true);
        }
        else
        {
            clothesIconBG.SetActive(false);
        }
    }
    public void ChangeTeXiao(bool flag)
    {
        if (gideAnimator != null)
        {
            gideAnimator.gameObject.SetActive(flag);
        }
    }
}
