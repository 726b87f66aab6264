/*
 * Deactivates its GameObject after a given delay in seconds, using a delayed Invoke.
 */
using UnityEngine;

public class DestroyAudioSourceController : MonoBehaviour
{

    public void HideMySelfWaitTime(float time)
    {
        Invoke("HideMyself", time);
    }

    private void HideMyself()
    {
        gameObject.SetActive(false);
    }
}
