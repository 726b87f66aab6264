/*
 * Bridges the game and the Android host activity. Outgoing calls fetch UnityPlayer.currentActivity
 * through AndroidJavaClass and invoke a named Java method. Incoming results arrive as JSON strings
 * in public one-argument methods such as SetSMSType, SMSResult, ShareResult and GetGiftCode.
 * Purchase, share and gift flows store a callback in a field before the Java call and run it from
 * the matching result handler, so a second request made before the first result replaces the
 * stored callback. Parsed data (notices, activity gifts, custom parameters, music settings, DPI)
 * goes into PlayerSession, and purchase results also feed analytics events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

public class AndroidSDKManager : MonoBehaviour
{
	// Use this for initialization
	void Awake()
	{
		// The instance is set in Awake and the object survives scene loads, so GetInstance keeps
		// returning it after a scene change.
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			DCAgent.onPause();
		}
		else
		{
			DCAgent.onResume();
		}
	}
	private BuyItemSuccessDelegate _successFunction = null;
	public BuyItemSuccessDelegate successFunction
	{
		set
		{
			_successFunction = value;
		}
	}
	private BuyItemFailDelegate _failFunction = null;
	public BuyItemFailDelegate failFunction
	{
		set
		{
			_failFunction = value;
		}
	}
	public delegate void BuyItemSuccessDelegate(int modelId);
	public delegate void BuyItemFailDelegate(int modelId);
	public delegate void ShareFinishDelegate();
	public ShareFinishDelegate myShareFinish;

	private static AndroidSDKManager _instance = null;
	public static AndroidSDKManager GetInstance()
	{
		return _instance;
	}
	void Start()
	{
		DCAgent.onResume();
		SMSInit();
	}

	//取公告 礼包
	public void SetSMSType(string jsonData)
	{
		Debug.Log("json--" + jsonData);
		// smsType and nowMasterId are read from the outer JSON; the nested data sits as a string
		// under jsonStr.
		int smsType = JSONUtil.JSONToIntByKey(jsonData, "smsType");
		PlayerSession.getInstance().SDKID = smsType;
		int nowMasterId = JSONUtil.JSONToIntByKey(jsonData, "nowMasterId");
		PlayerSession.getInstance().MasterNowId = nowMasterId;
		string json = JSONUtil.JSONToStringByKey(jsonData, "jsonStr");//唯一的json字符串
		// A missing, empty or literal "null" jsonStr skips all nested parsing and only clears
		// IsHaveNotice; IsHaveSDKActivity keeps its previous value.
		if (json != null && json.Length > 0 && !json.Equals("null"))
		{
			if (JSONUtil.IsInJson(json, "b"))//存储公告
			{
				List<NoticeModel> _list = JSONUtil.JSONToNoticeList(json, "b", "b", "a");
				PlayerSession.getInstance().SetNoticeList(_list);
				PlayerSession.getInstance().IsHaveNotice = true;
			}
			else
			{
				PlayerSession.getInstance().IsHaveNotice = false;
			}

			// Any exception while reading the activity data only sets IsHaveSDKActivity to false;
			// notices already stored stay, and the 'd' step below still runs.
			try
			{
				if (JSONUtil.IsInJson(json, "e"))//存储礼包数据
				{
					// The 'e' value is wrapped as {"activity": ...} so the list parser can read it
					// by key, e.g. [{...}] becomes {"activity":[{...}]}.
					string _actvityJson = "{\"activity\":" + JSONUtil.JSONToStringByKey(json, "e") + "}";
					#region
					Debug.Log("activity-->" + _actvityJson);
					List<SDKActivityModel> list = JSONUtil.JSONToSDKActivityModelList(_actvityJson, "activity");
					Debug.Log("list-->" + list);
					PlayerSession.getInstance().SetSDKActivityList(list);
					if (list == null || list.Count == 0)//初始化是否有活动礼包
					{
						PlayerSession.getInstance().IsHaveSDKActivity = false;
					}
					else
					{
						PlayerSession.getInstance().IsHaveSDKActivity = true;
					}
					#endregion
				}
				else
				{
					PlayerSession.getInstance().IsHaveSDKActivity = false;
				}
			}
			catch (Exception e)
			{
				Debug.Log("e------------>" + e);
				//id不存在的时候执行
				PlayerSession.getInstance().IsHaveSDKActivity = false;

			}

			//存储后台参数
			if (JSONUtil.IsInJson(json, "d"))
			{
				// The 'd' value is the custom-parameter JSON handed to TestCustom.
				TestCustom(JSONUtil.JSONToStringByKey(json, "d"));
			}
			else
			{

			}
		}
		else
		{
			//SDK服务端返回Json异常时会到这里，现在默认为没有公告和SDK后台活动数据
			PlayerSession.getInstance().IsHaveNotice = false;
		}
	}

	/// <summary>
	/// Loads a fixed activity list in the same shape as the wrapped 'e' payload and marks activity
	/// gifts as present, with no host call.
	/// </summary>
	private void TestSDKActivity()
	{
		string json = "{\"activity\":[{\"f\":\"Z1\",\"g\":\"\",\"d\":1,\"b\":\"暖羊羊礼包\",\"c\":\"免费领取暖羊羊\",\"a\":3},{\"f\":\"A1000B10C1\",\"g\":\"\",\"d\":1,\"b\":\"新手免费4\",\"c\":\"免费领取\",\"a\":4},{\"f\":\"A1000B10C1\",\"g\":\"\",\"d\":1,\"b\":\"新手免费礼包2\",\"c\":\"免费领取的礼包2\",\"a\":5},{\"f\":\"A1000B10C1\",\"g\":\"\",\"d\":1,\"b\":\"新手免费礼包\",\"c\":\"免费领取的礼包\",\"a\":9},{\"f\":\"A1000B10C1\",\"g\":\"\",\"d\":3,\"b\":\"兑换礼包\",\"c\":\"请输入您的兑换码并点击确定！\",\"a\":7},{\"f\":\"A1B1\",\"g\":\"063B77AC\",\"d\":2,\"e\":200,\"b\":\"测试购买\",\"c\":\"已付费用户看不到\",\"a\":8}]}";
		List<SDKActivityModel> list = JSONUtil.JSONToSDKActivityModelList(json, "activity");
		PlayerSession.getInstance().SetSDKActivityList(list);
		PlayerSession.getInstance().IsHaveSDKActivity = true;
	}

	/// <summary>
	/// 用来存储从SDK服务端获取到的custom的JSON 字符串，已经解析成list 
	/// </summary>
	/// <param name="jsonStr">Json str.</param>
	private void TestCustom(string jsonStr)
	{
		string customStr = jsonStr;
		if (customStr != string.Empty)
		{
			// Loads the stored parameters into PlayerInfo.CustomParameters first, so the list
			// built below reflects what is already saved.
			PlayerSession.getInstance().GetSessionCustomParameters();
			if (PlayerSession.getInstance().PlayerInfo.CustomParameters != null && PlayerSession.getInstance().PlayerInfo.CustomParameters != string.Empty)
			{
				PlayerSession.getInstance().SetCustomList(JSONUtil.JSONToCustomList(PlayerSession.getInstance().PlayerInfo.CustomParameters));
			}

			//客户端存储的参数是否都已经完成
			if (PlayerSession.getInstance().GetCustomList() != null && PlayerSession.getInstance().GetCustomList().Count > 0)
			{
				// The new server string is saved only when no custom list exists yet or
				// GetCustomDataIsFinished reports the existing list done; otherwise the stored
				// parameters are kept.
				if (PlayerSession.getInstance().GetCustomDataIsFinished(PlayerSession.getInstance().GetCustomList()))
				{
					PlayerSession.getInstance().SaveCustomParameters(customStr);//存储 SDK服务端获取到的custom的JSON 字符串
				}
			}
			else  //  存储 SDK服务端获取到的custom的JSON 字符串
			{
				PlayerSession.getInstance().SaveCustomParameters(customStr);
			}

			// Re-parses the stored parameters so the session list matches a string that may just
			// have been saved.
			if (PlayerSession.getInstance().PlayerInfo.CustomParameters != null && PlayerSession.getInstance().PlayerInfo.CustomParameters != string.Empty)
			{
				PlayerSession.getInstance().SetCustomList(JSONUtil.JSONToCustomList(PlayerSession.getInstance().PlayerInfo.CustomParameters));
			}
		}
	}

	/// <summary>
	/// 测试获取公告数据
	/// </summary>
	private void TestNotice()
	{
		// Parses a fixed notice payload with the same keys SetSMSType uses and logs each entry's
		// id and value.
		string json = "{\"b\":[{\"b\":1,\"a\":\"测试公告\"},{\"b\":2,\"a\":\"小强哥哥送礼了\"}],\"a\":[{\"b\":200,\"a\":\"84F2BF77\"},{\"b\":200,\"a\":\"2D893F3E\"},{\"b\":600,\"a\":\"F28F7E9A\"},{\"b\":1500,\"a\":\"6F33B3BE\"},{\"b\":3000,\"a\":\"3C08710F\"},{\"b\":1000,\"a\":\"6EDB699E\"},{\"b\":800,\"a\":\"690F2948\"}]}";
		List<NoticeModel> _list = JSONUtil.JSONToNoticeList(json, "b", "b", "a");
		PlayerSession.getInstance().IsHaveNotice = true;
		PlayerSession.getInstance().SetNoticeList(_list);
		for (int i = 0; i < _list.Count; i++)
		{
			Debug.Log("id-->" + _list[i].getId() + "  value-->" + _list[i].GetNoticeData());
		}
	}

	/// <summary>
	/// 得到手机的DPI
	/// </summary>
	public void GetDPI()
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		// Nothing is returned here; DPIMethod is the string handler that stores a DPI value in the
		// session.
		playerObject.Call("GetDPI");
	}

	//获取到DPI
	public void DPIMethod(string dpi)
	{
		Debug.Log("dpi--->" + dpi);
		// float.Parse uses the current culture and throws on text that is not a number, so the
		// handler expects plain numeric text.
		PlayerSession.getInstance().dpi = float.Parse(dpi);
	}

	//短信按钮
	public void SMSInit()
	{
		// Each outgoing call looks up UnityPlayer.currentActivity afresh; this one asks the
		// activity to run InitSDK, and Start calls it.
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("InitSDK");
	}

	//更多游戏按钮
	public void MoreGame()
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("MoreGame");
	}

	//退出按钮
	public void SMSExit()
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("ExitGame");
	}

	//音乐按钮
	public void SMSOpenMusic()
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("OpenMusic");
	}

	//购买短信
	public void SMSBuyItems(string number, BuyItemSuccessDelegate success, BuyItemFailDelegate fail, int modelId)
	{
		// Callbacks are stored before the Java call because the outcome arrives later in
		// SMSResult; a new purchase replaces the callbacks of one still pending.
		successFunction = success;
		failFunction = fail;
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		// modelId travels as a string; SMSResult reads it back as an int from the result JSON.
		playerObject.Call("Buy", number, modelId.ToString());
	}

	//短信结果
	public void SMSResult(string jsonData)
	{
		string result = JSONUtil.JSONToStringByKey(jsonData, "result");
		string desc = JSONUtil.JSONToStringByKey(jsonData, "desc");
		int modelId = JSONUtil.JSONToIntByKey(jsonData, "modelId");
		int price = JSONUtil.JSONToIntByKey(jsonData, "price");
		int smsId = JSONUtil.JSONToIntByKey(jsonData, "smsId");
		Debug.Log("unity modelId->" + modelId);
		// Case-sensitive match against the SMSBuyItemResult strings; any other result value calls
		// neither callback.
		if (result.Equals(SMSBuyItemResult.Buy_Success))
		{
			BuySuccess(desc, modelId, price, smsId);
		}
		else if (result.Equals(SMSBuyItemResult.Buy_Fail))
		{
			BuyFail(desc, modelId);
		}
		else if (result.Equals(SMSBuyItemResult.Buy_Cancel))
		{
			BuyCancel(desc, modelId);
		}
	}
	//购买成功
	void BuySuccess(string desc, int modelId, int price, int smsId)
	{
		if (_successFunction != null)
		{
			// The game's success callback runs before any analytics event.
			_successFunction(modelId);
		}
		// A price of 401 is reported to the consume event as 0.1; any other price is passed
		// through unchanged.
		if (price == 401)
		{
			Debug.Log("untiy_xiangouyouhui_" + price);
			DataEyeEvent.GetInstance().RealConsumeEvent((float)0.1);
		}
		else
		{
			Debug.Log("untiy_price_" + price);
			DataEyeEvent.GetInstance().RealConsumeEvent(price);
		}
		DataEyeEvent.GetInstance().RchargeSuccessAndFailTimes(RechargeSuccessAndFail.Successed);
		// Only the gold-coin and diamond items log a virtual-currency event. The cast to
		// VirtualMoneyEnum relies on those item ids being valid enum values, and the amount logged
		// is the item model's count.
		if (modelId == PlayerSession.getInstance().GoldCoinItemId || modelId == PlayerSession.getInstance().DiamondItemId)
		{
			DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce,
															VirtualMoneyReason.Buy,
															(VirtualMoneyEnum)modelId,
															1,
															(long)PlayerSession.getInstance().GetItemModelById(modelId).getCount());
		}

	}
	//购买失败
	void BuyFail(string desc, int modelId)
	{
		Debug.Log("unity desc->" + desc);
		if (_failFunction != null)
		{
			_failFunction(modelId);
		}
		DataEyeEvent.GetInstance().RchargeSuccessAndFailTimes(RechargeSuccessAndFail.Failure);
	}
	//购买取消
	void BuyCancel(string desc, int modelId)
	{
		Debug.Log("unity desc->" + desc);
		Debug.Log("unity modelId->" + modelId);
		// A cancel reuses the fail callback but, unlike BuyFail, records no failure count.
		if (_failFunction != null)
		{
			_failFunction(modelId);
		}
	}

	//是否打开音乐  传入参数 
	//{"isOpenMusic":"True"}//开 
	//{"isOpenMusic":"False"}//关
	public void OpenMusic(string jsonData)
	{
		string isOpenMusic = JSONUtil.JSONToStringByKey(jsonData, "isOpenMusic");
		// Each setting is saved only when it differs from the wanted state, e.g. "True" with voice
		// on and music off saves only the music state; values other than "True" and "False" change
		// nothing.
		if (isOpenMusic.Equals("True"))
		{
			if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == (int)MusicStatueEnum.ON)//本地音效已开
			{

			}
			else
			{
				PlayerSession.getInstance().SaveVoiceState(MusicStatueEnum.ON);

			}
			if (PlayerSession.getInstance().PlayerInfo.IsPlayAudio == (int)MusicStatueEnum.ON)//本地背景音乐已开
			{

			}
			else
			{
				PlayerSession.getInstance().SaveMusicState(MusicStatueEnum.ON);

			}
		}
		else if (isOpenMusic.Equals("False"))
		{
			if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == (int)MusicStatueEnum.ON)//本地音效已开
			{
				PlayerSession.getInstance().SaveVoiceState(MusicStatueEnum.OFF);

			}
			else
			{

			}
			if (PlayerSession.getInstance().PlayerInfo.IsPlayAudio == (int)MusicStatueEnum.ON)//本地背景音乐已开
			{
				PlayerSession.getInstance().SaveMusicState(MusicStatueEnum.OFF);

			}
			else
			{

			}
		}
	}

	//exitgame  传入参数 
	//{"exit":"exit"} 
	public void UnityExitGame(string jsonData)
	{
		string result = JSONUtil.JSONToStringByKey(jsonData, "exit");
		// Only the value "exit" triggers anything; logout through the login proxy is requested
		// before Application.Quit.
		if (result.Equals("exit"))
		{
			LoadingController.Instance.loginProxy.Logout(NetworkUtil.HTTP_SERVER_URL);
			Application.Quit();
		}
	}



	//返回屏幕图片链接和SDK那边的时间戳
	public void CaptureScreenAndShare(float startWidth, float startHeight, float endWidth, float endHeight, ShareFinishDelegate fuc)
	{
		// The callback is kept for ShareResult; the capture utility hands the image url to
		// ShareCaptureScreen, which passes it to the activity.
		myShareFinish = fuc;
		CaptureScreenUtil.GetInstance().CaptureScreen(startWidth, startHeight, endWidth, endHeight, ShareCaptureScreen);
	}

	//获取加密后的微信分享图片url地址参数
	private void ShareCaptureScreen(string url)
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("CaptureScreenWeiChatShare", url);
	}

	//微信分享
	public void WeiChatShare(ShareFinishDelegate fuc)
	{
		myShareFinish = fuc;
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("WeiChatShare");
	}

	//全面屏
	public void FullScreen()
	{
	}


	//messageresult 微信传入参数 
	//{"result":"Success"},
	//{"result":"Fail"},
	//{"result":"Cancel"}
	public void ShareResult(string jsonData)
	{
		PlayerSession.getInstance().isCanShareNow = true;
		string result = JSONUtil.JSONToStringByKey(jsonData, "result");
		// Share results reuse the purchase result strings.
		if (result.Equals(SMSBuyItemResult.Buy_Success))
		{
			// A successful share while the daily prize flag is still 0 opens the prize popup
			// through the menu controller, or the gameplay one if no menu controller exists. It
			// leaves myShareFinish pending until OnGetSharePrizeFinish. Every other outcome runs
			// the callback now and clears it.
			if (PlayerSession.getInstance().PlayerInfo.IsGetEveryDaySharePrize == 0)
			{
				if (PopViewCloseControl.GetInstance() != null)
				{
					PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.WeiChatSharePrizePop);
				}
				else if (PopViewGamePlayControl.getInstance() != null)
				{
					PopViewGamePlayControl.getInstance().ShowWeiChatPrizePop();
				}
			}
			else
			{
				if (myShareFinish != null)
				{
					myShareFinish();
					myShareFinish = null;
				}

			}
		}
		else if (result.Equals(SMSBuyItemResult.Buy_Fail))
		{
			if (myShareFinish != null)
			{
				myShareFinish();
				myShareFinish = null;
			}
		}
		else if (result.Equals(SMSBuyItemResult.Buy_Cancel))
		{
			if (myShareFinish != null)
			{
				myShareFinish();
				myShareFinish = null;
			}

		}
	}

	//领取奖励完成
	public void OnGetSharePrizeFinish()
	{
		// Completes a share whose callback was held back for the prize popup; clearing the field
		// makes a second call do nothing.
		if (myShareFinish != null)
		{
			myShareFinish();
			myShareFinish = null;
		}
	}


	//打开活动页面
	public void ShowActive()
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("ShowActive");
	}
	public delegate void SMSGetGiftSuccess();
	private SMSGetGiftSuccess mySmsGetGiftOver;
	//传入参数   json格式   {"giftCode":"084FE31CA9227F912BF03A4EC40B3902","giftId":5}
	public void GetGiftCode(string jsonData)
	{
		string code = JSONUtil.JSONToStringByKey(jsonData, "giftCode");
		int giftId = JSONUtil.JSONToIntByKey(jsonData, "giftId");
		// The code is applied before the callback check, so the reward is stored even when no
		// SMSGetGift callback is set.
		DoGiftCode(code);
		//执行金U兑换方法
		//兑换完成删除获取的礼包码
		if (mySmsGetGiftOver != null)
		{
			// The callback is not cleared, so later gift results run the same one and also remove
			// their gift id from the activity list.
			PlayerSession.getInstance().DeleteSDKActivityModelById(giftId);
			mySmsGetGiftOver();
		}
	}
	//对金U返回的code进行处理  按格式A10  B7 存储起来
	public void DoGiftCode(string giftCode)
	{
		if (giftCode != null && giftCode.Length != 0)
		{
			// r matches each run of letters followed by digits, and r1 and r2 split one run; e.g.
			// "A10B7" gives ("A",10) and ("B",7), each passed to SaveGiftCode.
			Regex r = new Regex("[A-Z||a-z]+\\d+");
			Regex r1 = new Regex("[A-Z||a-z]+");
			Regex r2 = new Regex("\\d+");
			MatchCollection mc = r.Matches(giftCode.Trim());
			for (int i = 0; i < mc.Count; i++)
			{
				MatchCollection mc1 = r1.Matches(mc[i].Value.ToString());
				MatchCollection mc2 = r2.Matches(mc[i].Value.ToString());
				string type = mc1[0].Value;
				// A digit run too large for int makes int.Parse throw, which ends the loop with
				// the earlier pairs already saved.
				int count = int.Parse(mc2[0].Value);
				BuyAndRechargeUtil.SaveGiftCode(type, count);
			}
		}
		else
		{
			Debug.Log("Error!! giftCode is null ");
		}

	}
	//金U领取礼包码
	//传入id和CDKEY
	public void SMSGetGift(int id, string cdkey, SMSGetGiftSuccess mySmsGetGiftOverfuc)
	{
		// The callback waits for GetGiftCode; the gift id is sent to the activity as a string
		// together with the code.
		mySmsGetGiftOver = mySmsGetGiftOverfuc;
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("GetSDKGfit", id.ToString(), cdkey);
	}

	//360 QQ登录
	public void Game360Login()
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("Login360");
	}
	//登录成功的回调
	public void Login360Success(string jsonData)
	{
		string result = JSONUtil.JSONToStringByKey(jsonData, "result");
		if (result.Equals(SMSBuyItemResult.Buy_Success))
		{
			// The popup opens only on a successful login while the login prize flag is 0.
			if (PlayerSession.getInstance().PlayerInfo.IsGet360LoginPrize == 0)
			{
				PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Prize360LoginPop);
			}
		}

	}

	//百度退出
	public void BaiDuPause()
	{
		AndroidJavaClass players = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject playerObject = players.GetStatic<AndroidJavaObject>("currentActivity");
		playerObject.Call("BaiDuPause");
	}

	// Create an md5 sum string of this string
	public string GetMD5(string input)
	{
		// Use input string to calculate MD5 hash
		MD5 md5 = System.Security.Cryptography.MD5.Create();
		// ASCII encoding turns any non-ASCII character into '?', so such inputs hash as if they
		// contained '?'. "X2" gives two uppercase hex digits per byte, 32 characters for the
		// 16-byte MD5.
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hashBytes = md5.ComputeHash(inputBytes);
		// Convert the byte array to hexadecimal string
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i = 0; i < hashBytes.Length; i++)
		{
			sb.Append(hashBytes[i].ToString("X2"));
		}
		return sb.ToString();
	}


}

/// <summary>
/// Result strings compared case-sensitively by the purchase, share and login result handlers.
/// </summary>
public class SMSBuyItemResult
{
	public static string Buy_Success = "Success";
	public static string Buy_Cancel = "Cancel";
	public static string Buy_Fail = "Fail";
}

public class SMSItemType
{
	public static string YANGBI12000 = "11001";			//120万央币 REQUEST_CODE = 0
	public static string UNLOCK_LYY = "11002";			//皮肤暖羊羊	REQUEST_CODE = 1
	public static string UNLOCK_XHH = "11003";			//皮肤喜洋洋	REQUEST_CODE = 2
	public static string MYY_BAG = "11004";				//柠檬树 REQUEST_CODE = 3
	public static string FULL_LEVEL = "11005";			//暴富30万央币 REQUEST_CODE = 4
	public static string RELIVE = "11006";				//解锁黑羞羞皮肤 REQUEST_CODE = 5
	public static string SUPER_RELIVE = "11007";		//皇冠 REQUEST_CODE = 6
	public static string BAOSHI20 = "11008";			//20个宝石 REQUEST_CODE = 7
	public static string BAOSHI50 = "11009";			//50个宝石 REQUEST_CODE = 8
	public static string BAOSHI210 = "11010";			//210个宝石 REQUEST_CODE = 9
	public static string YANGBI2000 = "11011";			//2000央币 REQUEST_CODE = 10
	public static string YANGBI7000 = "11012";			//7000央币 REQUEST_CODE = 11
	public static string YANGBI40000 = "11013";			//40000央币 REQUEST_CODE = 12
	public static string NEWPLAYER = "11014";			//新手大礼包 REQUEST_CODE = 13
	public static string WISH = "11015";				//许愿 REQUEST_CODE = 14	

	public static string UNLOCK_XYY = "11016";			//骚包羊	REQUEST_CODE = 15

	public static string Master_Present = "11017";//Master礼包     	REQUEST_CODE = 16
	public static string Master_NewInvent = "11018";//Master新品礼包  	REQUEST_CODE = 17
	public static string Special_Foreigntrade = "11019";//特产外贸区内购 REQUEST_CODE = 18
}
