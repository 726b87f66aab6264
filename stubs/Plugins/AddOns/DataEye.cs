// Stand-in of the DataEye analytics SDK (DCAgent, DCEvent, DCCoin, DCItem, DCVirtualCurrency): each call is only logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class DataEyeLog
{
    internal static void Write(string call, params object[] args)
    {
        Debug.Log("DataEye " + call + "(" + string.Join(", ", args.Select(a =>
            a is IDictionary<string, string> d ? "{" + string.Join(", ", d.Select(p => p.Key + ": " + p.Value)) + "}" : a)) + ")");
    }
}

public static class DCAgent
{
    public static void onPause() { DataEyeLog.Write("DCAgent.onPause"); }
    public static void onResume() { DataEyeLog.Write("DCAgent.onResume"); }
}

public static class DCEvent
{
    public static void onEvent(string eventId) { DataEyeLog.Write("DCEvent.onEvent", eventId); }
    public static void onEvent(string eventId, string label) { DataEyeLog.Write("DCEvent.onEvent", eventId, label); }
    public static void onEvent(string eventId, Dictionary<string, string> map) { DataEyeLog.Write("DCEvent.onEvent", eventId, map); }
}

public static class DCCoin
{
    public static void gain(string reason, string coinType, long gain, long left) { DataEyeLog.Write("DCCoin.gain", reason, coinType, gain, left); }
    public static void lost(string reason, string coinType, long lost, long left) { DataEyeLog.Write("DCCoin.lost", reason, coinType, lost, left); }
}

public static class DCItem
{
    public static void buy(string itemId, string itemType, int itemCount, long virtualCurrency, string currencyType, string consumePoint)
    {
        DataEyeLog.Write("DCItem.buy", itemId, itemType, itemCount, virtualCurrency, currencyType, consumePoint);
    }

    public static void consume(string itemId, string itemType, int itemCount, string reason) { DataEyeLog.Write("DCItem.consume", itemId, itemType, itemCount, reason); }
    public static void get(string itemId, string itemType, int itemCount, string reason) { DataEyeLog.Write("DCItem.get", itemId, itemType, itemCount, reason); }
}

public static class DCVirtualCurrency
{
    public static void paymentSuccess(string orderId, double currencyAmount, string currencyType, string paymentType)
    {
        DataEyeLog.Write("DCVirtualCurrency.paymentSuccess", orderId, currencyAmount, currencyType, paymentType);
    }
}
