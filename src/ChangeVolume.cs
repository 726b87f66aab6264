/*
 * Logs UIProgressBar.current's value when SetVolume runs during a progress bar callback.
 */
using UnityEngine;

public class ChangeVolume : MonoBehaviour
{
    public void SetVolume()
    {
        if (UIProgressBar.current != null)
        {
            Debug.Log("value->" + UIProgressBar.current.value);
        }
    }



}
