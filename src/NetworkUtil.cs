/*
 * Holds the server and share-image locations and answers whether the device reports any internet
 * route.
 */
using UnityEngine;
using GameTypeEnumRegistration;
public class NetworkUtil
{
    
    /// <summary>
    /// HTTP服务的URL前缀
    /// </summary>
	public static string HTTP_SERVER_URL = "http://s1.game-server.example";

	public static string HTTP_NOTICE_URL = "http://www.baidu.com";

    /// <summary>
    /// 游戏分享保存位置
    /// </summary>

	public static string Screenshotfilename = "jar:file://"+Application.dataPath+"!/assets//myShare.png";
    /// <summary>
    /// 检查网络是否通畅,无网络的话返回False,有的话返回true;
    /// </summary>
    /// <returns>网络是否通畅的标识符</returns>
    public static bool CheckNetworkAvailable()
    {
        // Carrier data and local network both count as available; NotReachable and any other value
        // return false.
        NetworkReachability reach = Application.internetReachability;
        if (reach == NetworkReachability.NotReachable)
        {
			return false;

        }
        else if (reach == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
			return true;
			
        }
        else if (reach == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
			return true;
        }
        return false;

    }

	/// <summary>
	/// Returns the same result as CheckNetworkAvailable for every reachability value.
	/// </summary>
	public static bool CheckNetworkWithOutAlertAvailable()
	{
		NetworkReachability reach = Application.internetReachability;
		
		if (reach == NetworkReachability.NotReachable)
		{
			return false;
		}
		else if (reach == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			return true;
			
		}
		else if (reach == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		return false;
	}
}
