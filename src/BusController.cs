/*
 * Drives a bus obstacle: a Dynamic bus starts moving when the inherited hero raycast calls
 * StartRun and stops on disable. Update moves it busSpeed units along its local back axis each
 * frame, without frame-time scaling, except while paused or after game over.
 */
using UnityEngine;

public class BusController : DynamicController
{
    public BusType busType;

    public float busSpeed;

    public GameObject baoZhaGameObject;

    private bool isMove = false;

    private Transform myTransform;

    public override void MyStart()
    {
        base.MyStart();
        myTransform = transform;
    }

    public override void StartRun()
    {
        base.StartRun();
        if (busType == BusType.Dynamic)
            isMove = true;
    }

    public override void MyOnDisable()
    {
        base.MyOnDisable();
        if (busType == BusType.Dynamic)
            isMove = false;
    }

    void Update()
    {
        if (isMove && GamePlay.main.gameStatus != GameStatusEnum.Pause && GamePlay.main.gameStatus != GameStatusEnum.GameOver)
        {
            myTransform.Translate(Vector3.back * busSpeed);
        }
    }

    void HideBaoZhaTeXiao()
    {
        // Hides the explosion effect, then hides the bus itself through setMyActive.
        baoZhaGameObject.SetActive(false);
        setMyActive(false);
    }
}
