/*
 * Opens a castle's two doors once the hero gets close. LateUpdate watches the hero and starts both
 * door coroutines a single time. OnDisable snaps both doors closed, and OnEnable allows them to
 * open again the next time the hero comes close.
 */
using UnityEngine;
using System.Collections;

public class OpenCastleDoor : MonoBehaviour
{
    private bool isStartOpen = false;
    private bool isEndOpen = false;

    public Transform leftDoor;
    public Transform rightDoor;

    private float distance = 30;
    private float totalTime = 1.2f;

    void OnEnable()
    {
        isStartOpen = false;
    }

    void LateUpdate()
    {
        if (!isStartOpen)
        {
            // The doors start opening when the hero's local z plus 30 passes the left door's world
            // z. isStartOpen then stops further checks.
            if (PlayerSession.getInstance().heroMoveController.getHeroLocalPosition().z + distance > leftDoor.position.z)
            {
                isStartOpen = true;
                // Each coroutine is stopped before it is started, so a restart begins from the
                // closed angle.
                StopCoroutine("OpenLeftDoor");
                StartCoroutine("OpenLeftDoor");
                StopCoroutine("OpenRightDoor");
                StartCoroutine("OpenRightDoor");
            }
        }
    }

    IEnumerator OpenLeftDoor()
    {
        yield return null;
        float spendTime = 0;
        // Each door turns 80 degrees over 1.2 seconds: the left from z -180 to -100, the right
        // from 0 to 80.
        while (spendTime < totalTime)
        {
            leftDoor.localEulerAngles = Vector3.Lerp(new Vector3(0, -180, -180), new Vector3(0, -180, -100),
                spendTime / totalTime);
            spendTime += Time.deltaTime;
            yield return null;
        }
    }

    IEnumerator OpenRightDoor()
    {
        yield return null;
        float spendTime=0;
        while (spendTime < totalTime) 
        {
           rightDoor.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0,0,80), spendTime / totalTime);
            spendTime += Time.deltaTime;
            yield return null;
        }
    }


    /// <summary>
    /// Resets both doors to their closed angles so they can open again after the next enable.
    /// </summary>
    void OnDisable()
    {
        leftDoor.localEulerAngles = new Vector3(0, -180, -180);
        rightDoor.localEulerAngles = Vector3.zero;
    }
}
