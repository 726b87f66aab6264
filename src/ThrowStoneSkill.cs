/*
 * Thrown stone. OnEnable makes its sphere collider solid and Release detaches it from its parent.
 * On touching the hero it becomes a trigger and ignores further hits for 2 s. EndPersistLife
 * removes only this component.
 */
using UnityEngine;

public class ThrowStoneSkill : GameBaseSkill
{
    private Transform mTransform;
    private Rigidbody _rigidbody;
    private Vector3 _initialDirection;
    private bool _attackInterval = true;

    void Start()
    {

    }

    void OnEnable()
    {
        SphereCollider thisCollider = gameObject.GetComponent<SphereCollider>();
        // Undoes the trigger state set by a previous hit, which ResumeAttackInterval does not
        // revert.
        thisCollider.isTrigger = false;
    }

    public override void Release()
    {
        mTransform = transform;
        mTransform.parent = null;
    }

    public void ThrowStone()
    {
        PlayEffect(information.getEffectParent(), Vector3.zero, Quaternion.Euler(-90, 180, 0));
    }
    public override void EndPersistLife()
    {
        // Destroy(this) removes the component, leaving the GameObject in place.
        Destroy(this);
    } 

    void OnTriggerEnter(Collider col)
    {
        if (_attackInterval && col.tag.Equals(GameTagEnum.HERO.ToString()))
        {
            _attackInterval = false;
            SphereCollider thisCollider = gameObject.GetComponent<SphereCollider>();
            thisCollider.isTrigger = true;
            Invoke("ResumeAttackInterval", 2f);
        }
    }

    void ResumeAttackInterval()
    {
        _attackInterval = true;
    }
}
