/*
 * Fills one label with the skill description of either the selected pet or the selected hero, then
 * shows the panel; the confirm button hides it again. The clicked object's name decides which text
 * is built. The text is wrapped in an NGUI colour tag that opens with "[f3f52a]" and closes with
 * "[-]".
 */
using UnityEngine;
using System.Text;

public class HeroPetTipsPanel : MonoBehaviour,HeroPetTipsPanelRemote,PanelUIEventListenerRemote {

	public UILabel PanelTittle;
	
	public UILabel Desc;
	
	
	public GameObject ConfirmButton;

	/// <summary>
	/// This public method forwards to the explicit interface implementation, so callers that do not
	/// hold the interface type can still open the panel.
	/// </summary>
	public void OpenPanel(GameObject go){
		((PanelUIEventListenerRemote)this).OpenPanel(go);
	}
	void PanelUIEventListenerRemote.OpenPanel(GameObject go){
		string forPetName = "showPetDesc";
		string forHeroName = "showHeroDesc";
		StringBuilder descForShow = new StringBuilder();
		// A null sender shows the hero text. A sender with any name other than the two expected
		// ones leaves the builder empty, so the label is cleared.
		if(go != null){
			if(go.name.Equals(forPetName)){
				setShowPetInfo(descForShow);
			}else if(go.name.Equals(forHeroName)){
				setShowHeroInfo(descForShow);
			}
		}else{
			setShowHeroInfo(descForShow);
		}
		Desc.text = string.Empty;
		Desc.text = descForShow.ToString();
		this.gameObject.SetActive (true);
	}
	
	void PanelUIEventListenerRemote.ClosePanel(GameObject go){
		this.gameObject.SetActive (false);
	}

	private void Start(){
		// Plain = replaces any earlier click handler on the button instead of adding a second one.
		UIEventListener.Get (ConfirmButton).onClick = ((PanelUIEventListenerRemote)this).ClosePanel;
	}

	private void setShowHeroInfo(StringBuilder descForShow){
		string huanhang = "\r\n";
		descForShow.Append ("[f3f52a]");
		HeroModel heroModel = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId);
		// Hero 1009 gets one extra line before its skill lines.
		if(heroModel.Id == 1009){
			descForShow.Append("每隔1小时发明一个道具，可免费领取。");
			descForShow.Append (huanhang);
		}
		System.Collections.Generic.List<int> skillId = heroModel.getPassiveSkillList();
		// An empty list gets the no-skill message. A list holding only NoSkill entries gets
		// neither that message nor any skill line, leaving only the colour tags.
		if(skillId.Count == 0){
			descForShow.Append ("很可惜，当前小英雄没有技能，快去发现其他英雄的技能吧。");
		}else{
			foreach(int skill in skillId){
				if(skill != GameAssetPool.NoSkill){
					if(skill == GameAssetPool.ImprovePossibilityOfGoldBox){
						descForShow.Append ("提高无尽模式中宝箱出现的概率。");
					}else if(skill == GameAssetPool.ImprovePossibilityOfWords){
						descForShow.Append ("提高无尽模式中成语出现的概率。");
					}else if(skill == GameAssetPool.FreeRebornOnlyOnce){
						descForShow.Append ("首次被灰太狼抓到后可以免费逃脱。");
					}else if(skill == GameAssetPool.ShieldSkillId){
						descForShow.Append ("开始奔跑时自动获得一层特殊护盾。");
					}
				}
			}
		}
		descForShow.Append ("[-]");
	}
	
	private void setShowPetInfo(StringBuilder descForShow){
		Model petsModel = new Model ();
		int currentPetId = PlayerSession.getInstance().OnShowPetId;
		// The pet is looked up by OnShowPetId through LoadXMLUtl. The result is then cast both to
		// PetsModel, for the cooldown value, and to PetsModelRemote, for its skills and grade.
		LoadXMLUtl.GetModelByID (ConfigContext.GetInstance ().GetPetsModelList ().ToArray(), currentPetId, ref petsModel);		PetsModel petModel = petsModel as PetsModel;
		PetsModelRemote petModelRemote = (PetsModelRemote)petModel;
		string huanhang = "\r\n";
		descForShow.Append ("[f3f52a]");
		SkillModel[] skillModel = petModelRemote.GetSkillModel ();
		// Only a null array produces the no-skill message. An empty array still produces the
		// cooldown line, just with no skills under it.
		if (skillModel == null) {
			descForShow.Append ("很可惜，当前宠物没有技能，快去发现其他宠物的技能吧。");
		} else {
			descForShow.Append ("每隔" + petModel.CurrentCdTime + "秒产生下面效果：");
			
			foreach (SkillModel model in skillModel) {
				descForShow.Append (huanhang);
				// Each skill goes on its own line as its display name, a colon, and its
				// description from ExpandSkillModel.
				descForShow.Append (model.getShowName () + ":" + ExpandSkillModel.GetSkillDes (model) + "。");
			}
			// The upgrade hint is added only while the pet is below its top grade.
			if (!petModelRemote.IsModelTopGrade ()) {
				descForShow.Append (huanhang);
				descForShow.Append ("升级宠物可以加快释放技能哦。");
			}
		}
		descForShow.Append ("[-]");
	}

}
