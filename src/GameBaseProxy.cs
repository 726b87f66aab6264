using System;
using UnityEngine;
using MiniJSON;

public class GameBaseProxy
{
	protected bool isBusy = false;
	protected string sessionID = string.Empty;
	protected GameBaseProxy ()
	{
	}

	#region -------------Handle connectting------------
	public void SetIsBusy (bool busy)
	{
		isBusy = busy;
	}
	#endregion ---------------------------------------------

	///<summary>
	/// 格式化请求参数,根据token,option(方法名),args(参数数组)
	///</summary>
	protected string FormatPostJson (string token, string option, params string[] args)
	{
		// Builds the array by hand. For token "t", option "op" and args "a" and "b" the result is
		// ["t","op",["a","b"]]; with no args it is ["t","op",[]].
		String toArray = "[\"" + EscapeJson (token) + "\",\"" + EscapeJson (option) + "\",";
		if (args != null && args.Length > 0) {
			toArray += "[";
			int count = args.Length;
			for (int i = 0; i < count; i++) {
				if (i < count - 1) {
					toArray += "\"" + EscapeJson (args [i]) + "\",";
				} else {
					toArray += "\"" + EscapeJson (args [i]) + "\"";
				}
			}
			toArray += "]";
		} else {
			toArray += "[]";
		}
		toArray += "]";
		return toArray;
	}

	/// <summary>
	/// Null becomes an empty string. Backslashes are doubled before quotes are escaped, because the
	/// other order would double the backslashes just added for quotes.
	/// </summary>
	private static string EscapeJson (string value)
	{
		if (value == null) {
			return string.Empty;
		}
		return value.Replace ("\\", "\\\\").Replace ("\"", "\\\"");
	}

	protected WWWForm CreatePostForm (bool encrypt, string token, string option, params string[] args)
	{
		WWWForm postParams = new WWWForm ();
		string toArray = FormatPostJson (token, option, args);
		postParams.AddField ("v", toArray);
		if (encrypt) {
		}
		return postParams;
	}

	/// <summary>
	/// True only when the request has no error and the reply's "s" field parses to 1, which is
	/// Success. A missing field or unparsable text is logged and gives false.
	/// </summary>
	protected bool CheckResult (WWW www)
	{
		if (www == null) {
			return false;
		}
		if (!string.IsNullOrEmpty (www.error)) {
			Debug.Log ("CheckResult" + www.error);
			return false;
		}
		try {
			Debug.Log ("www.text:" + www.text);
			var returnObj = Json.Deserialize (www.text) as System.Collections.Generic.Dictionary<string,object>;
			int resultValue = int.Parse (returnObj ["s"].ToString ());
			ServerResultEnum serverResult = (ServerResultEnum)System.Enum.ToObject (typeof(ServerResultEnum), resultValue);
			switch (serverResult) {
			case ServerResultEnum.Success:
				return true;
			}

			switch (resultValue) {
			case 303:
				
				break;

			case 301:
				
				break;

			default:
				break;
			}
			
			return false;
		} catch (Exception e) {
			Debug.LogException (e);
			return false;
		}
	}

	///<summary>
	///Open the Recharge window
	///</summary>
	private void ShowRechargePanel (AlertWindowEnum type)
	{
		switch (type) {
		case AlertWindowEnum.Sure:
			
			if (Application.loadedLevel != 2) {
				
			}
			break;
		}
	}


	#region -------------Enum define--------------
	public enum AlertWindowEnum
	{
		Sure = 0,
		Cancel = 1,
	}

	///<summary>
	///server api return values
	///</summary>
	public enum ServerResultEnum
	{
		Success = 1,
	}
	#endregion
}
