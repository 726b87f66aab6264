/*
 * Sends a message, named by an enum value's text, to groups of game objects through Unity's
 * SendMessage with DontRequireReceiver, so objects lacking that method are passed over. Each
 * public method picks its targets: every active GameBasePanel, the four logic controllers held by
 * PlayerSession, the hero controller, or the gameplay panel controller. All of them funnel into
 * the private Send overloads. Those overloads share one list per call, so an object is messaged
 * once even when several targets sit on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按枚举名发消息（同SendMessage，没有接收者也不报错）
/// </summary>
public class NotifyUtil
{
    //通知打开着的界面
    public static void SendNotifyToUI(GamePlayPanelEnum type)
    {
        SendNotifyToUI(type, null);
    }

    public static void SendNotifyToUI(GamePlayPanelEnum type, object arg)
    {
        // SendMessage already reaches every component on a GameObject, so two panels on one object
        // would otherwise run the handler twice there.
        List<GameObject> sent = new List<GameObject>();
        foreach (UnityEngine.Object panel in UnityEngine.Object.FindObjectsOfType(typeof(GameBasePanel)))
        {
            Send(((Component)panel).gameObject, type.ToString(), arg, sent);
        }
    }

    //通知逻辑控制器（地图、技能、道具、宝箱）
    public static void SendNotifyToLogic(Enum type, object arg)
    {
        List<GameObject> sent = new List<GameObject>();
        PlayerSession session = PlayerSession.getInstance();
        // Controllers that are null are skipped, so a message can go out before all four are
        // assigned.
        Send(session.mapController, type.ToString(), arg, sent);
        Send(session.skillController, type.ToString(), arg, sent);
        Send(session.itemController, type.ToString(), arg, sent);
        Send(session.goldBoxController, type.ToString(), arg, sent);
    }

    public static void SendNotifyToHero(HeroControllerEnum type, object arg)
    {
        Send(PlayerSession.getInstance().heroController, type.ToString(), arg, new List<GameObject>());
    }

    public static void SendNotifyToGamePlayPanelController(GamePlayPanelControllerEnum type)
    {
        SendNotifyToGamePlayPanelController(type, null);
    }

    public static void SendNotifyToGamePlayPanelController(GamePlayPanelControllerEnum type, object arg)
    {
        Send(GamePlayPanelController.getInstance(), type.ToString(), arg, new List<GameObject>());
    }

    //同一个物体只发一次
    private static void Send(Component target, string message, object arg, List<GameObject> sent)
    {
        if (target == null)
        {
            return;
        }
        Send(target.gameObject, message, arg, sent);
    }

    private static void Send(GameObject go, string message, object arg, List<GameObject> sent)
    {
        if (go == null || sent.Contains(go))
        {
            return;
        }
        sent.Add(go);
        go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    }
}
