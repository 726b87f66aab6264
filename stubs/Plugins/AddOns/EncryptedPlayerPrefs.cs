// Stand-in of the EncryptedPlayerPrefs add-on: values kept plain in UnityEngine.PlayerPrefs, with no checksum.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
}
