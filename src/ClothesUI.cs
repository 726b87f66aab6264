/*
 * Represents one wardrobe slot. InitInfo loads the config model (cModel) and player model (pModel)
 * for an id and derives clothesStatu, which UpdateUI turns into a single overlay. A click first
 * previews the outfit through ChangeClothesController and then acts on the status; a Notselected
 * slot asks the controller to make it the Selected one. InitInfo reads the controller's
 * currentSelectClothesId, so that instance must exist and the field must be set first.
 */
using UnityEngine;



public class ClothesUI : MonoBehaviour
{

	//皮肤Id
	public int clothesId;
	//是否解锁
	public int isUnlock = 0;
	//是否是选择状态
	private int isSelected = 0;
	//Icon的Name
	private string iconName;
	
	//Icon状态
	public ClothesStatuEnum clothesStatu;
	
	public UISprite clothesIcon;
	public GameObject notSelectedIcon;
	public GameObject selectedIcon;
	public GameObject unlockIcon;
	public GameObject button;
	public ClothesModel cModel;
	public ClothesModel pModel;

	/// <summary>
	/// The click handler is added on enable and removed on disable in a matching pair.
	/// </summary>
	void OnDisable()
	{
		UIEventListener.Get(button).onClick -= ButtonHandler;
	}
	
	void OnEnable()
	{
		UIEventListener.Get(button).onClick += ButtonHandler;	
	}

	
	//初始化信息
	public void InitInfo(int _clothesId)
	{
		clothesId = _clothesId;
		ClothesModel tempConfigClothes = ConfigContext.GetInstance().GetClothesModelById(clothesId);
		ClothesModel tempLocalClothes = PlayerSession.getInstance().GetClothesModelById(clothesId);
		cModel = tempConfigClothes;
		pModel = tempLocalClothes;
		isUnlock = tempLocalClothes.IsUnLock;
		isSelected = tempLocalClothes.IsSelected;
		iconName = tempConfigClothes.getIcon();
		//如果没有解锁，就是解锁状态（无论是否默认解锁（钻石，金币，）的　都需要保存为解锁状态）
		if(tempLocalClothes.IsUnLock == 0)//如果是false,未解锁
		{
			clothesStatu = ClothesStatuEnum.Unlock;
		}
		else//解锁状态判断是否被选择
		if(ChangeClothesController.getInstance().currentSelectClothesId==clothesId)//如果是当前已选择的
		{
			clothesStatu = ClothesStatuEnum.Selected;
		}
		else
		{
			clothesStatu = ClothesStatuEnum.Notselected;
		}
	}
	
	//更新按钮UI
	public void UpdateUI()
	{
		// All overlays are hidden first, so only the one for the current status stays visible; a
		// status outside the three cases shows none.
		unlockIcon.SetActive(false);
		selectedIcon.SetActive(false);
		notSelectedIcon.SetActive(false);
		clothesIcon.spriteName = iconName;
		switch(clothesStatu)
		{
		case ClothesStatuEnum.Unlock:
			unlockIcon.SetActive(true);
			break;
		case ClothesStatuEnum.Selected:
			selectedIcon.SetActive(true);
			break;
		case ClothesStatuEnum.Notselected:
			notSelectedIcon.SetActive(true);
			break;
		default:
			break;
		}
		
	}
	//Button响应
	private void ButtonHandler(GameObject go)
	{
		///先更新模型
		DoChangeClothes();
		// Set again after the preview so that the controller's label refresh in ChangeSelectStatu
		// uses this slot.
		ChangeClothesController.getInstance().currentClothesId = clothesId;
		//状态，处理逻辑
		switch(clothesStatu)
		{
		case ClothesStatuEnum.Unlock:
			DoUnlock(clothesId);
			break;
		case ClothesStatuEnum.Selected:
			break;
		case ClothesStatuEnum.Notselected:
			ChangeClothesController.getInstance().ChangeSelectStatu( clothesId );
			break;
		default:
			break;
		}
	}

	
	//处理是否解锁服饰
	private void DoUnlock(int _clothesId)
	{
	}


	//处理是否打开服饰
	private void DoChangeClothes()
	{
		ChangeClothesController.getInstance().UpdateHeroModel ( clothesId );
	}

	
	
	
	/// <summary>
	/// true shows the not-selected overlay and hides the selected one, and false does the reverse.
	/// The unlock overlay is not touched.
	/// </summary>
	public void ChangeSelected(bool flag)
	{
		
		
		notSelectedIcon.SetActive(flag);
		selectedIcon.SetActive(!flag);
	}
	


}
