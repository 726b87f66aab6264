/*
 * Logs its index when its object is clicked through the UI event listener, then raises
 * closeButtonHandler if anything subscribed.
 */
using UnityEngine;

public class CubeTest : MonoBehaviour
{
    public int index;

    public delegate void CloseButtonHandler();
    public event CloseButtonHandler closeButtonHandler;
    void Start()
    {
        UIEventListener.Get(gameObject).onClick += OpenGoldBoxHandler;
    }

    void OpenGoldBoxHandler(GameObject go)
    {
        Debug.Log("index--->" + index);
        if (closeButtonHandler != null)
        {
            closeButtonHandler();
        }
    }

}
