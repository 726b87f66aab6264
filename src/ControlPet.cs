/*
 * Casts the selected pet's skills on a cooldown. Start loads the pet model for the session's
 * SelectPetId, copies its skill ids and starts a coroutine. The coroutine counts time only while
 * the game status is Start. Each time the timer passes the pet's CurrentCdTime, it releases every
 * skill through the hero controller. With no pet selected or no skills, the coroutine ends at
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlPet : MonoBehaviour
{
    private PetsModel pet;

    private PetsModelRemote petremote;

    private int[] skillsID;

    private GamePlayPanel gamePlayPanel;

    private float timer = 0.0f;

    private void Start()
    {
        gamePlayPanel = GamePlayPanelController.getInstance().GetGameObject(GamePlayPanelController.GamePlayUIPanelEnum.GamePlayPanel).GetComponent<GamePlayPanel>();
        Model model = new Model();
        if (PlayerSession.getInstance().SelectPetId != 0)
        {
            // GetModelByID fills model by reference. The as-cast leaves pet null if the result is
            // not a PetsModel, and that also ends the coroutine.
            LoadXMLUtl.GetModelByID(ConfigContext.GetInstance().GetPetsModelList().ToArray(), PlayerSession.getInstance().SelectPetId, ref model);
            pet = model as PetsModel;
             petremote = pet;
            SkillModel[] ski = petremote.GetSkillModel();
            if (ski != null)
            {
                skillsID = new int[ski.Length];
                for (int i = 0; i < ski.Length; i++)
                {
                    skillsID[i] = ski[i].getId();
                }
            }
        }
        StartCoroutine(ReleasPetSkill());
    }

    private IEnumerator ReleasPetSkill()
    {
        while (pet != null && skillsID != null)
        {
            if (GamePlay.main.gameStatus == GameStatusEnum.Start)
            {
                timer += Time.deltaTime;
                // Other game states freeze the timer. With a 10-second cooldown, skills fire after
                // 10 seconds of Start time, and then the timer restarts from zero.
                if (timer > pet.CurrentCdTime)
                {
                    timer = 0;
                    for (int i = 0; i < skillsID.Length; i++)
                    {
                        int id = skillsID[i];  
                        // The shield skill also refreshes the shield display on the gameplay panel
                        // before it is released.
                        if(id==GameAssetPool.ShieldSkillId && gamePlayPanel != null)
                        {
                            ExpandGamePlayPanel.UpdateShieldLife(gamePlayPanel);
                        }
                        GamePlay.main.HeroController.ReleaseSkill(id);
                    }
                }
            }
            yield return null;
        }
    }

}
