/*
 * Revives the player at the nearest object tagged as a relive point. It restores time scale,
 * camera and HTL state, grants health from the free-revive count, clears items at that point and
 * shows alert 12020. Release is skipped during cooldown.
 */
using UnityEngine;

public class ReliveSkill : GameBaseSkill
{
    private Transform playerTransform;

    public override void Release()
    {
        if (coolDowning)
        {
            return;
        }
        // The player is taken to be this component's parent transform.
        playerTransform = transform.parent;
        Time.timeScale = 1;
        // Returns null when no tagged point exists, so at least one must be present for the next
        // lines.
        GameObject go = FindClosestRelivePoint();
        playerTransform.position = go.transform.position;
        playerTransform.rotation = go.transform.rotation;
        CameraController.Instance.cameraPoint.CameraPointWork();
        CameraController.Instance.smoothScript.currentX = 0;
        HTLController.main.ResetHTL();
        // The counter is decremented first. 1 becomes 0, which is still >= 0, so the hero gets
        // AddHp; 0 becomes -1, so it is reset to 0 and FullHp is used.
        int currentFreeRebornRecourse = --PlayerSession.getInstance().FreeRebornRecourse;
        if (currentFreeRebornRecourse >= 0)
        {
            PlayerSession.getInstance().heroController.AddHp();
        }
        else
        {
            PlayerSession.getInstance().FreeRebornRecourse = 0;
            PlayerSession.getInstance().heroController.FullHp();
        }
        PlayerSession.getInstance().heroController.HideDianWen();
        PlayerSession.getInstance().heroMoveController.OnHeroRelive();
        PlayerSession.getInstance().itemController.RemoveItemByRelivePoint(go.transform);
        PlayAudio(int.Parse(information.getAudio()),false);
        AlertTextModel alertModel = ConfigContext.GetInstance().GetAlertTextById(12020);
        Alert.ShowSingle(alertModel.getText(), alertModel.getTime());
    }

    //寻找最近的重生点
    private GameObject FindClosestRelivePoint()
    {
        GameObject closest = null;
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag(GameTagEnum.RELIVEPOINT.ToString());

        // Squared distances keep the same order as real ones without a square root; on ties the
        // first point found wins.
        float distance = Mathf.Infinity;
        Vector3 position = playerTransform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }
}
