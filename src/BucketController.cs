/*
 * Rolls a bucket toward the hero once the inherited DynamicController raycast detects the hero.
 * StartRun calls StartDown, which picks a world direction opposite the hero's heading. Update then
 * rotates and moves the bucket's rigidbody each frame while isMove is set. Enabling puts the
 * rigidbody to sleep and clears isMove. Disabling restores the bucket's stored local position with
 * zero rotation.
 */
using UnityEngine;

public class BucketController : DynamicController
{
    private Rigidbody _rigidbody;

    private Transform mTransform;

    private Vector3 _initialDirection;

    private bool isMove;

    private Vector3 myLocalPosition = Vector3.zero;

    private bool flag = true;

    public ItemSpawn parentObject;

    public Vector3 eulerAngleVelocity = new Vector3(-10f, 0f, 0f);

    public GameObject bucket;

    public int rollSpeed = 3;

    public override void MyStart()
    {
        base.MyStart();
        // The bucket field must be assigned before Start, because its rigidbody and transform are
        // read here.
        _rigidbody = bucket.rigidbody;
        mTransform = bucket.transform;
        myLocalPosition = mTransform.localPosition;
        _initialDirection = Vector3.back;
    }

    public override void StartRun()
    {
        base.StartRun();
        StartDown();
    }

    public override void MyOnEnable()
    {
        base.MyOnEnable();
        bucket.rigidbody.Sleep();
        isMove = false;
    }

    public override void MyOnDisable()
    {
        base.MyOnDisable();

        // Only the first disable captures the bucket's local position at that moment. Every
        // disable, the first included, then writes the stored value back and zeroes the rotation.
        if (flag)
        {
            myLocalPosition = bucket.transform.localPosition;
            flag = false;
        }

        bucket.transform.localPosition = myLocalPosition;
        bucket.transform.localRotation = Quaternion.identity;

        isMove = false;
    }

    public void StartDown()
    {
        // Rolling starts only while the rigidbody's speed is under 25. The direction is the
        // reverse of the hero's heading, so a hero facing Forward gets Vector3.back.
        if (_rigidbody.velocity.magnitude < 25f)
        {
            isMove = true;

            switch (PlayerSession.getInstance().heroMoveController.getHeroWorldDirection())
            {
                case HeroWorldDirection.Forward:
                    _initialDirection = Vector3.back;
                    break;
                case HeroWorldDirection.Right:
                    _initialDirection = Vector3.left;
                    break;
                case HeroWorldDirection.Back:
                    _initialDirection = Vector3.forward;
                    break;
                case HeroWorldDirection.Left:
                    _initialDirection = Vector3.right;
                    break;
            }
        }
    }

    void Update()
    {
        if (isMove)
        {
            // Each frame the bucket turns by eulerAngleVelocity scaled by frame time, which is -10
            // degrees per second about x by default. It also advances rollSpeed units per second,
            // for example 3 * 0.02 s = 0.06 units in one frame.
            Quaternion rotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
            _rigidbody.MoveRotation(bucket.rigidbody.rotation * rotation);
            _rigidbody.MovePosition(bucket.rigidbody.position + ((float)rollSpeed) * _initialDirection * Time.deltaTime);
        }
    }
}
