/*
 * Camera controller reachable through the static Instance, which Awake sets. It drives the
 * SmoothFollow script on the same object by setting distance, height and target. For flying and
 * spiral sections it reparents cameraPoint onto the hero and switches its move type. Coroutines
 * and iTween moves handle shake, smooth zoom, the opening sequence and turning the camera parent.
 * InitCameraPos must run before ResetCamera or catchHero can follow anything, since only it stores
 * _lookTarget. ShowplayGamePanel also resets and applies the selected hero's passive skill bonuses
 * in the player session.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private static CameraController _instance = null;

    public static CameraController Instance
    {
        get
        {
            return _instance;
        }
    }

    public Camera levelCamera;

    public SmoothFollow smoothScript;

    public float origDistance;

    public float origHeight;

    private LayerMask _orinMaskOfMainCam;

    private bool _isShowMobileBloom;

    private bool isShake;

    private Transform _lookTarget;

    public CameraPoint cameraPoint;

    public Transform cameraParent;

    private void Awake()
    {
        // The last CameraController to wake becomes the instance. The culling mask captured here
        // is the one ResetCameraMask later restores.
        _instance = this;
        _orinMaskOfMainCam = levelCamera.cullingMask;
        _isShowMobileBloom = true;
        isShake = true;
    }

    private void Start()
    {
        // SmoothFollow must sit on this same object. Its starting distance and height become the
        // defaults that the one-argument SwitchToTarget restores.
        smoothScript = GetComponent<SmoothFollow>();
        origDistance = smoothScript.distance;
        origHeight = smoothScript.height;

        //延迟判断主摄像机效果
        Invoke("optimizationPerformance", 3f);

    }

    private void optimizationPerformance()
    {
        // Runs once, three seconds after Start. Below 45 frames per second, fog is turned off and
        // the game switches to low performance.
        if (FPS.myFps < 45)
        {
            RenderSettings.fog = false;
            GamePlay.main.gamePerformance = GamePerformanceEnum.Low;
        }
    }

    public void InFeixingQiCameraControl()
    {
        // Parenting cameraPoint to the hero makes it move with the hero during the flying section.
        // The Out methods set the parent back to null so it stays in world space.
        cameraPoint.gameObject.transform.parent = PlayerSession.getInstance().heroController.gameObject.transform;
        cameraPoint.setCameraMoveType(CameraMoveType.FeixingQi);
    }

    public void OutFeixingQiCameraControl()
    {
        cameraPoint.gameObject.transform.parent = null;
        cameraPoint.setCameraMoveType(CameraMoveType.FeixingQiOver);
    }

    public void InHuaxiangjiCameraControl()
    {
        cameraPoint.gameObject.transform.parent = PlayerSession.getInstance().heroController.gameObject.transform;
        cameraPoint.setCameraMoveType(CameraMoveType.FlyCraft);
    }

    public void OutHuaxiangjiCameraControl()
    {
        cameraPoint.gameObject.transform.parent = null;
        cameraPoint.setCameraMoveType(CameraMoveType.FlyCraftOver);
    }

    public void SpiralRoadCameraControl(Transform spiralStart)
    {
        cameraPoint.gameObject.transform.parent = PlayerSession.getInstance().heroController.gameObject.transform;
        MoveCameraForwardForSpiral(spiralStart);
    }

    private void MoveCameraForwardForSpiral(Transform spiralStart)
    {
        // The end value lies 80 units past spiralStart along the hero's heading: Forward and Back
        // use z (+80, -80), and Right and Left use x (+80, -80). Any other heading keeps the
        // Forward default.
        string axis = "z";
        float endPositionValue = spiralStart.position.z + 80;
        switch (PlayerSession.getInstance().heroMoveController.getHeroWorldDirection())
        {
            case HeroWorldDirection.Forward:
                axis = "z";
                endPositionValue = spiralStart.position.z + 80;
                break;
            case HeroWorldDirection.Left:
                axis = "x";
                endPositionValue = spiralStart.position.x - 80;
                break;
            case HeroWorldDirection.Back:
                axis = "z";
                endPositionValue = spiralStart.position.z - 80;
                break;
            case HeroWorldDirection.Right:
                axis = "x";
                endPositionValue = spiralStart.position.x + 80;
                break;
        }

        // This tweens the camera object itself, not cameraPoint. Only the named axis changes,
        // linearly over 6 seconds.
        iTween.MoveTo(this.gameObject, iTween.Hash(new object[] 
                                                           {
                                                                "name", "MoveCameraForward",
                                                                axis, endPositionValue,
                                                                "time", 6f,
                                                                "easetype", iTween.EaseType.linear,
                                                                "oncompletetarget", this.gameObject
                                                           }
                                                    )
                      );
    }

    public void ResetCameraForSmooth()
    {
        // After the spiral, the follow distance is set to a fixed 7.8 and cameraPoint is detached
        // from the hero.
        smoothScript.distance = 7.8f;
        cameraPoint.gameObject.transform.parent = null;
        cameraPoint.setCameraMoveType(CameraMoveType.SpiralOver);
    }

    public void TestCamera()
    {
        
    }

    private void ResumeCameraRotationDamping()
    {
        smoothScript.rotationDamping = 10;
    }

    private IEnumerator InspectorShake(float gap)
    {
        // Each frame, the shear terms m01 and m10 of a copy of the starting projection oscillate
        // with amplitude 0.08 at different rates, giving a wobble for gap seconds. Afterwards the
        // default projection is restored and Shake is allowed again.
        Matrix4x4 originalProjection = levelCamera.projectionMatrix;
        float timer = Time.time;
        while (Time.time - timer <= gap)
        {
            Matrix4x4 p = originalProjection;
            p.m01 += Mathf.Cos(Time.time * 120f) * 0.08f;  //左去下减右在上加
            p.m10 += Mathf.Sin(Time.time * 150f) * 0.08f;  //下减上加
            levelCamera.projectionMatrix = p;
            yield return 1;
        }
        levelCamera.ResetProjectionMatrix();
        isShake = true;
    }

    public void SwitchToTarget(Transform target)
    {
        smoothScript.distance = origDistance;
        smoothScript.height = origHeight;
        smoothScript.target = target;
    }

    public void SwitchToTarget(Transform target, float dist, float hei)
    {
        smoothScript.distance = dist;
        smoothScript.height = hei;
        smoothScript.target = target;
    }

    public float GetSmoothScriptDistance()
    {
        return smoothScript.distance;
    }

    public float GetSmoothScriptHeight()
    {
        return smoothScript.height;
    }

    public void Shake(float time)
    {
        // isShake blocks overlapping shakes, so a call made while one is running is ignored rather
        // than extending it.
        if (isShake)
        {
            isShake = false;
            StartCoroutine(InspectorShake(time));
        }
    }

    public void PauseFollow(bool pause)
    {
        // Pausing disables SmoothFollow, so the camera holds its place until follow is turned back
        // on.
        smoothScript.enabled = !pause;
    }

    public void ChangeCameraMask()
    {
        levelCamera.clearFlags = CameraClearFlags.SolidColor;
        // Switches to a solid background with a fixed culling mask. ResetCameraMask undoes both,
        // using the mask saved in Awake.
        levelCamera.cullingMask = 33280;
    }

    public void ResetCameraMask()
    {
        levelCamera.clearFlags = CameraClearFlags.Skybox;
        levelCamera.cullingMask = (int)_orinMaskOfMainCam;
    }

    public void ShowMobileBloom()
    {
        // The coroutine only holds _isShowMobileBloom false for 1.2 seconds in total, so repeated
        // calls within that window do nothing.
        if (_isShowMobileBloom)
        {
            _isShowMobileBloom = false;
            StartCoroutine(MobileBloomCoroutine());
        }
    }

    private IEnumerator MobileBloomCoroutine()
    {
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(1f);
        _isShowMobileBloom = true;
    }

    public void ResetCamera()
    {
        // Does nothing until InitCameraPos has stored a look target. After that, it follows the
        // target at distance 7.06 and height 1.7 and restores the culling mask.
        if (_lookTarget != null)
        {
            SwitchToTarget(_lookTarget, 7.06f, 1.7f);
            ResetCameraMask();
        }
    }

    public void InitCameraPos(Transform tar, Transform backTar)
    {
        // Only backTar is kept, as the target for ResetCamera and catchHero. The opening sequence
        // then runs as a coroutine.
        _lookTarget = backTar;
        StartCoroutine(MyCameraController());
    }

    public void rorationCameraParent()
    {
        Debug.Log("rorationCameraParent");
        // Turns cameraParent to 180 degrees about y in local space over 2 seconds. iTween then
        // calls catchHero on this object.
        iTween.RotateTo(cameraParent.gameObject, iTween.Hash(new object[]{
            "rotation",new Vector3(0,180,0),
            "islocal",true,
            "time",2f,
            "easetype",iTween.EaseType.linear,
            "oncompletetarget",this.gameObject,
            "oncomplete","catchHero"
            }));
    }

    private IEnumerator MyCameraController()
    {
        // After one second, the hero's actions are closed, the gameplay panel is shown and
        // SmoothFollow's first step begins. In activity 0, the boss voice follows 1 second later
        // and the HTL fall at 1.8 seconds.
        yield return new WaitForSeconds(1);
        PlayerSession.getInstance().heroMoveController.CloseHeroAction();
        ShowplayGamePanel();
        smoothScript.StartStepOne();
        if (PlayerSession.getInstance().NowActivityId == 0)
        {
            Invoke("playVoice", 1f);
            Invoke("htlQuit", 1.8f);
        }
    }

    public void playVoice()
    {
        MusicManager.GetInstance().PlayBossStartVoice();
    }

    public void htlQuit()
    {
        HTLController.main.RunFall();
    }

    public void catchHero()
    {
        Debug.Log("catchHero");
        // The camera leaves cameraParent and follows _lookTarget with SmoothFollow's current
        // distance and height unchanged.
        this.gameObject.transform.parent = null;
        SwitchToTarget(_lookTarget,smoothScript.distance, smoothScript.height);
    }

    public void ShowplayGamePanel()
    {
        PlayerSession.getInstance().IsShowUIPanel = true;
        GamePlayPanelController.getInstance().ShowPanel(GamePlayPanelController.GamePlayUIPanelEnum.GamePlayPanel);

        HeroModel heroModel = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId);
        List<int> passives = heroModel.getPassiveSkillList();
        // Both bonuses are zeroed before the loop, so a hero without the matching passive gets
        // none. Each matching passive then sets its bonus to 10.
        PlayerSession.getInstance().ImprovePossibilityOfGoldbox = 0;
        PlayerSession.getInstance().ImprovePossibilityOfWords = 0;
        for (int i = 0; i < passives.Count; i++)
        {
            if (passives[i] == GameAssetPool.ShieldSkillId)
            {
                // The opening shield shows only while LyyFirstShield is true, and the flag is then
                // cleared. It appears once until something sets the flag again.
                if (PlayerSession.getInstance().LyyFirstShield)
                {
                    PlayerSession.getInstance().heroController.ShowKaiChangHuDun();
                    PlayerSession.getInstance().LyyFirstShield = false;
                }
            }
            else if (passives[i] == GameAssetPool.FreeRebornOnlyOnce)
            {
                // These two steps leave FreeRebornRecourse at exactly 1, whatever it held before.
                PlayerSession.getInstance().FreeRebornRecourse = 0;
                PlayerSession.getInstance().FreeRebornRecourse++;
            }
            else if (passives[i] == GameAssetPool.ImprovePossibilityOfGoldBox)
            {
                int result = 10;
                PlayerSession.getInstance().ImprovePossibilityOfGoldbox = result;
            }
            else if (passives[i] == GameAssetPool.ImprovePossibilityOfWords)
            {
                int result = 10;
                PlayerSession.getInstance().ImprovePossibilityOfWords = result;
            }
        }
    }

    public void SmoothMoveToTarget(float orinDistance, float orinHeight, float tarDistance, float tarHeight, float spentTime)
    {
        StopCoroutine("SmoothMoveToTargetCoroutine");
        StartCoroutine(SmoothMoveToTargetCoroutine(orinDistance, orinHeight, tarDistance, tarHeight, spentTime));
    }

    private IEnumerator SmoothMoveToTargetCoroutine(float orinDistance, float orinHeight, float tarDistance, float tarHeight, float spentTime)
    {
        float time = 0f;
        while (time < spentTime)
        {
            // Progress is time / spentTime. Moving distance from 7 to 9 over 2 seconds gives 8
            // after 1 second, and the loop ends once elapsed time reaches spentTime.
            smoothScript.distance = Mathf.Lerp(orinDistance, tarDistance, time / spentTime);
            smoothScript.height = Mathf.Lerp(orinHeight, tarHeight, time / spentTime);
            time += Time.deltaTime;
            yield return null;
        }
    }

    private IEnumerator SmoothMoveToTargetCoroutine(Transform tar, float orinDistance, float orinHeight, float tarDistance, float tarHeight, float spentTime)
    {
        float time = 0f;
        while (time < spentTime)
        {
            smoothScript.distance = Mathf.Lerp(tar.position.z, tar.position.z, time / spentTime);
            smoothScript.height = Mathf.Lerp(orinHeight, tarHeight, time / spentTime);
            time += Time.deltaTime;
            yield return null;
        }
    }

    public void MoveCameraForDisplayHero()
    {
        smoothScript.MoveCameraForDisplayHero();
    }
}
