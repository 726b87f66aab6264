/*
 * A homing missile driven by a Rigidbody. Fire picks the nearest "Enemy"-tagged object as the
 * target. Each physics step then sets velocity along the missile's forward axis at 10 and turns it
 * toward the target by a capped angle. Any collision destroys the missile. Until Fire has set a
 * target, FixedUpdate does nothing.
 */
using UnityEngine;

/// <summary>
/// 发射出去的导弹追踪敌人(BOSS)的脚本
/// </summary>
public class MissileFollow : MonoBehaviour
{
    private Transform _target; // 目标BossCube的点
    private Rigidbody _rigidbody; // 导弹自身的刚体组件
    private float _velocity = 10.0f; // 导弹的初速度
    private float _torque = 5.0f;  // 导弹的初始转向速度

    void Start()
    {
        _rigidbody = transform.rigidbody;
    }

    void Fire()
    {
        // 找到屏幕内距离Target最近的BossCube
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Enemy");
        // Starting at Infinity means the first enemy always wins. With no enemies, the target
        // stays null.
        float minDis = Mathf.Infinity;
        foreach (GameObject go in gos)
        {
            // Squared distances avoid a square root but keep the same order.
            float sqrLen = (go.transform.position - transform.position).sqrMagnitude;
            if (sqrLen < minDis)
            {
                minDis = sqrLen;
                _target = go.transform;
            }
        }
    }

    void FixedUpdate()
    {
        if (_target == null || _rigidbody == null)
            return;

        // Velocity is reset along the missile's facing every physics step.
        _rigidbody.velocity = transform.forward * _velocity;

        // RotateTowards caps the turn in degrees. With a 0.02 s physics step this is 5*0.02 = 0.1
        // degrees per step.
        float rotateAmount = _torque * Time.deltaTime;

        // 新朝向
        Vector3 direction = _target.position - transform.position;
        Quaternion quaternionDir = Quaternion.LookRotation(direction);
        Quaternion rotation = Quaternion.RotateTowards(transform.rotation, quaternionDir, rotateAmount);
        _rigidbody.MoveRotation(rotation);
    }

    void OnCollisionEnter(Collision collisoin)
    {

        Destroy(gameObject);
    }

}
