// Stand-in of the device's Java side (com.unity3d.player.UnityPlayer and its activity with the SDKs): calls are logged; SMS billing answers unpaid.
// The SDK's data (notices, activities, custom parameters, gift codes) is read from SDKData.json beside the assembly.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        /// <summary>Delivers the message to the named object, as Unity's native bridge does.</summary>
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            GameObject go = GameObject.Find(gameObjectName);
            if (go == null) { Debug.LogError("UnitySendMessage: no object " + gameObjectName); return; }
            go.SendMessage(methodName, message);
        }
    }

    public class UnityPlayerActivity
    {
        /// <summary>The object whose AndroidSDKManager receives the SDK's answers.</summary>
        const string Receiver = "AndroidSDKManager";

        static bool answerPaid;

        /// <summary>For tests only: makes Buy answer that the SMS payment went through.</summary>
        public static void AnswerPaidForTest(bool paid) { answerPaid = paid; }

        static void Log(string call) { Debug.Log("UnityPlayerActivity." + call); }

        public void GetDPI()
        {
            Log("GetDPI()");
            Answer("DPIMethod", "320");
        }

        static JsonDocument Data() { return JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SDKData.json"))); }

        /// <summary>The SDK's data, as its server hands it to the game at start.</summary>
        public void InitSDK()
        {
            Log("InitSDK()");
            using (JsonDocument data = Data()) Answer("SetSMSType", data.RootElement.GetProperty("sdk").GetRawText());
        }

        public void MoreGame() { Log("MoreGame()"); }
        public void ExitGame() { Log("ExitGame()"); }
        public void OpenMusic() { Log("OpenMusic()"); }
        public void ShowActive() { Log("ShowActive()"); }
        public void Login360() { Log("Login360()"); }
        public void BaiDuPause() { Log("BaiDuPause()"); }
        /// <summary>
        /// An activity's gift with no code, or the gift of a code listed in the data, once per activity or code; a priced
        /// activity is billed, so it pays only when a test asked for paid. Else nothing is sent.
        /// </summary>
        public void GetSDKGfit(string id, string cdkey)
        {
            Log("GetSDKGfit(" + id + ", " + cdkey + ")");
            string reward = null;
            using (JsonDocument data = Data())
            {
                if (cdkey != null)
                {
                    if (data.RootElement.GetProperty("giftCodes").TryGetProperty(cdkey.Trim(), out JsonElement code)) reward = code.GetString();
                }
                else
                    foreach (JsonElement a in data.RootElement.GetProperty("sdk").GetProperty("jsonStr").GetProperty("e").EnumerateArray())
                        if (a.GetProperty("a").ToString() == id && (a.GetProperty("d").GetInt32() != 2 || answerPaid)) reward = a.GetProperty("f").GetString();
            }
            string used = Path.Combine(Application.persistentDataPath, "SDKGifts.txt");
            string key = cdkey == null ? "gift " + id : "code " + cdkey.Trim();
            if (string.IsNullOrEmpty(reward) || File.Exists(used) && Array.IndexOf(File.ReadAllLines(used), key) >= 0)
            {
                Log("GetSDKGfit: no gift for " + key);
                return;
            }
            File.AppendAllLines(used, new[] { key });
            Answer("GetGiftCode", JsonSerializer.Serialize(new { giftCode = reward, giftId = int.Parse(id) }));
        }

        /// <summary>A share takes no payment: it answers that it went through.</summary>
        public void WeiChatShare()
        {
            Log("WeiChatShare()");
            Answer("ShareResult", "{\"result\":\"Success\"}");
        }

        public void CaptureScreenWeiChatShare(string url)
        {
            Log("CaptureScreenWeiChatShare(" + url + ")");
            Answer("ShareResult", "{\"result\":\"Success\"}");
        }

        /// <summary>SMS billing: no payment is made, so the answer is the SDK's failure result unless a test asked for paid.</summary>
        public void Buy(string smsNumber, string modelId)
        {
            Log("Buy(" + smsNumber + ", " + modelId + ")");
            int.TryParse(modelId, out int model);
            int.TryParse(smsNumber, out int sms);
            Answer("SMSResult", JsonSerializer.Serialize(new
            {
                result = answerPaid ? "Success" : "Fail",
                desc = answerPaid ? "paid" : "payment failed",
                modelId = model,
                price = 0,
                smsId = sms
            }));
        }

        /// <summary>Sends the answer on the next frame, after the call has returned, as the SDK answers asynchronously.</summary>
        static void Answer(string method, string message)
        {
            var go = new GameObject("UnitySendMessage " + method);
            Object.DontDestroyOnLoad(go);
            go.AddComponent<DeferredMessage>().Set(method, message);
        }

        class DeferredMessage : MonoBehaviour
        {
            string method, message;

            internal void Set(string method, string message) { this.method = method; this.message = message; }

            void Update()
            {
                Destroy(gameObject);
                UnityPlayer.UnitySendMessage(Receiver, method, message);
            }
        }
    }
}
