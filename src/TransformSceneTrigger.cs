/*
 * A door trigger: when the hero or a WIDICHONGCI-tagged collider enters, it hides itself, switches
 * the light map and flashes the gameplay panel. The first door uses light map 3, and later doors
 * use the current scene id from the map controller.
 */
using UnityEngine;

public class TransformSceneTrigger : ItemSpawn
{
    public bool isFirstDoor = true;
    public override void MyOnEnableAction()
    {
        base.MyOnEnableAction();
        // Each enable runs the base ItemSpawn handling and then marks this item active again.
        setMyActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag(HeroController.HERO)
            ||other.CompareTag(HeroController.WIDICHONGCI))
        {
            // Deactivating first means the door fires only once until it is enabled again.
            gameObject.SetActive(false);
            ChangeLightingMap();
            ShowEffect();
        }
    }

    private void ShowEffect()
    {
        GamePlayPanelController.getInstance().FlashEffect(false);
        GamePlayPanelController.getInstance().FlashEffect(true, 0.5f);
    }

    private void ChangeLightingMap()
    {
        if (isFirstDoor)
        {
            LightMapInit.getInstance().ChangeLightMap(3);
        }
        else
        {
            LightMapInit.getInstance().ChangeLightMap(PlayerSession.getInstance().mapController.getNowSceneId());
        }
    }
}
