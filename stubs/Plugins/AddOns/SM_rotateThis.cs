// Stand-in of the effects pack's SM_rotateThis script: spins its transform each frame.
using UnityEngine;

public class SM_rotateThis : MonoBehaviour
{
    public float rotationSpeedX, rotationSpeedY, rotationSpeedZ;
    public bool local = true;

    void Update()
    {
        Vector3 step = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime;
        transform.Rotate(step, local ? Space.Self : Space.World);
    }
}
