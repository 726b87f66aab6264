/*
 * A missile trail that, while following, snaps its local position to 0.1 behind the closest object
 * on z and slerps its rotation toward it at rate turn. StartFollow switches this on or off.
 * DaoDanFly turns it on when a flight begins and off after impact.
 */
using UnityEngine;

/// <summary>
/// Missile follow pro. 导弹追踪
/// </summary>
public class MissileFollowPro : MonoBehaviour
{
    private float speed;
    public float speedStep = 0.1f;
    public float turn;
    public GameObject closest;
    bool isFollow;

    void FixedUpdate()
    {
        if (isFollow)
        {
            // Slerp with turn*deltaTime eases toward the target rotation instead of snapping.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(closest.transform.position - this.transform.position), turn * Time.deltaTime);
            // Comparing local positions makes sense only when this object and closest share a
            // parent, which DaoDanFly.Move arranges before StartFollow(true).
            this.transform.localPosition = closest.transform.localPosition + new Vector3(0f, 0f, -0.1f);

        }
    }

    public void StartFollow(bool flag)
    {
        speed = 3.5f;
        isFollow = flag;
    }

}
