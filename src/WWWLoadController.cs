/*
 * The first Load creates the shared host; each request then runs as its own coroutine there, so
 * several can overlap, and each callback runs on the main thread when its request ends.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 网络请求：在常驻的隐藏物体上用协程跑WWW，完成后回调；出错时回调null
/// </summary>
public class WWWLoadController : MonoBehaviour
{
    public delegate void LoadComplete(WWW www);

    /// <summary>
    /// A destroyed host compares equal to null, so GetInstance builds a new one.
    /// </summary>
    private static WWWLoadController _instance = null;

    private static WWWLoadController GetInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("WWWLoadController");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<WWWLoadController>();
        }
        return _instance;
    }

    public static void Load(string url, LoadComplete callback, WWWForm form)
    {
        GetInstance().StartCoroutine(DoLoad(url, callback, form));
    }

    private static IEnumerator DoLoad(string url, LoadComplete callback, WWWForm form)
    {
        WWW www = new WWW(url, form);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("WWW error " + url + " : " + www.error);
            www = null;
        }
        // With a null callback the request still runs, but its result is dropped.
        if (callback != null)
        {
            callback(www);
        }
    }
}
