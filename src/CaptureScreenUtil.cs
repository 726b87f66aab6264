/*
 * Singleton MonoBehaviour that captures all or part of the screen to a PNG under
 * persistentDataPath and hands the saved path to a one-shot callback. Each request stores its
 * callback and restarts the capture coroutine. The coroutine waits for the end of the frame, reads
 * the pixels, writes the file, polls until the file exists, and then calls and clears the
 * callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

public class CaptureScreenUtil : MonoBehaviour
{

    public delegate void DoScreenOk(string url);
    public DoScreenOk myDoScreenOk;

    static CaptureScreenUtil instance = null;

    /// <summary>
    /// Returns null until some instance's Awake has run, and the last instance to wake replaces
    /// earlier ones.
    /// </summary>
    public static CaptureScreenUtil GetInstance()
    {
        return instance;
    }


    void Awake()
    {
        instance = this;
    }


    public void CaptrueAllScreen(DoScreenOk func)
    {
        myDoScreenOk = func;
        // Stopping by name cancels an unfinished capture, and because the callback was just
        // overwritten, the earlier caller is never notified.
        StopCoroutine("CaptureScreenshot");
        StartCoroutine("CaptureScreenshot", new Rect(0f * Screen.width, 0f * Screen.height, 1f * Screen.width, 1f * Screen.height));
    }
    /// <summary>
    /// 设置截屏大小，参数为占总屏幕的比例
    /// </summary>
    public void CaptureScreen(float startWidth, float startHeight, float endWidth, float endHeight, DoScreenOk func)
    {
        myDoScreenOk = func;
        StopCoroutine("CaptureScreenshot");
        // Rect takes x, y, width and height, so the last two fractions are sizes: 0.5,0,0.5,1 on
        // 1920x1080 gives Rect(960,0,960,1080), the right half.
        StartCoroutine("CaptureScreenshot", new Rect(startWidth * Screen.width, startHeight * Screen.height, endWidth * Screen.width, endHeight * Screen.height));
    }

    private IEnumerator CaptureScreenshot(Rect rect)
    {
        var screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        // ReadPixels must wait until rendering of the frame has finished.
        yield return new WaitForEndOfFrame();

        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        yield return null;
        byte[] bytes = screenShot.EncodeToPNG();
        File.WriteAllBytes(GetDefaultFilePath() + MyParameter.Screenshotfilename, bytes);


        while (!IsFileExist(MyParameter.Screenshotfilename))
        {
            Debug.Log("wait for .....");
            yield return new WaitForSeconds(0.05f);
        }

        Debug.Log("rul->" + GetDefaultFilePath() + MyParameter.Screenshotfilename);
        yield return null;
        if (myDoScreenOk != null)
        {
            myDoScreenOk(GetDefaultFilePath() + MyParameter.Screenshotfilename);
            // Clearing the callback makes each completed capture fire it only once.
            myDoScreenOk = null;
        }
    }

    public void Delete()
    {
        try
        {
            File.Delete(NetworkUtil.Screenshotfilename);
        }
        catch (Exception)
        {
        }
    }
    public static string GetDefaultFilePath()
    {
        return Application.persistentDataPath + "/";
    }

    public static bool IsFileExist(string name)
    {
        return IsFileExistByPath(GetDefaultFilePath() + name);
    }

    public static bool IsFileExistByPath(string path)
    {
        FileInfo fileInfo = new FileInfo(path);
        if (null == fileInfo || !fileInfo.Exists)
        {
            return false;
        }
        return true;
    }
}
