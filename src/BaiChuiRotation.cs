/*
 * Swings its object back and forth about the Y axis, but only while the game status is Start. It
 * steps -1 degree per frame until past -30, then +0.8 until past 30.
 */
using UnityEngine;

public class BaiChuiRotation : MonoBehaviour {
    private float xAngle = 0;
    private bool left = false;
    private bool right = true;

    void Update() {
        if (GamePlay.main.gameStatus == GameStatusEnum.Start)
        {
            if (right || xAngle > 30f)
            {
                right = true;
                left = false;
                xAngle -= 1f;
            }
            if (left || xAngle < -30f)
            {
                right = false;
                left = true;
                xAngle += .8f;
            }
            transform.localRotation = Quaternion.Euler(0, xAngle, 0);
        }


    }
}
