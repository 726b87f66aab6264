/*
 * Static front end for on-screen alerts. The ShowSingle overloads drop the request when
 * Time.timeScale is below 0.1 (for example 0 while paused) or when no AlertController has
 * registered itself yet. Otherwise they pass the text to the matching AlertController.ShowAlert
 * overload. The dialog-style methods check for the controller, log an error when it is missing,
 * and set the shared isAlert flag.
 */
using UnityEngine;

class Alert
{
	public static bool isShowWindow;
	/// <summary>
	/// Raised by the titled Show and by the Sure/Cancel/Close variants even when no controller was
	/// found, since their check only logs; nothing in this class clears it.
	/// </summary>
	public static bool isAlert = false; 
	/// <summary>
	/// Private so the class is used only through its static members.
	/// </summary>
	private Alert()
	{

	}

	public static void Show(string alert, params object[] args)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		if (AlertController.Instance == null)
		{
			return;
		}
	}

	public static void Show(string title, string alert, AlertDelegate function)
	{
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
		} 
		isAlert = true;
	}
	public static void ShowSingle(string alert)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		// AlertController.Instance is set in the controller's Start, so an alert requested before
		// that frame is logged and lost.
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
			return;
		}
		// The one-argument ShowAlert makes earlier alerts animate out, while the waitTime overload
		// used below hides them instead.
		AlertController.Instance.ShowAlert(alert);
	}
	public static void ShowSingle(string alert, float waitTime)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
			return;
		}
		AlertController.Instance.ShowAlert(alert, waitTime);
	}
	public static void ShowSingle(string alert, float waitTime, AlertType type)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
			return;
		}
		AlertController.Instance.ShowAlert(alert, waitTime, type);
	}

	public static void Show(string alert, AlertDelegate function)
	{
		if (Time.timeScale < 0.1f) {
			return;
		}
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
		}
	}

	/// <summary>
	/// 确定消失
	/// </summary>
	/// <param name="message"></param>
	/// <param name="function"></param>
	public static void ShowCancelSure(string message, AlertDelegate function)
	{
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
		}

		isAlert = true;
	}
	public static void ShowSureCancel(string message, AlertDelegate function)
	{
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
		}

		isAlert = true;
	}
	public static void ShowSureClose(string message, AlertDelegate function)
	{
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
		}

		isAlert = true;
	}
	public static void ShowTwoSureClose(string message, AlertDelegate function)
	{
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
		}

		isAlert = true;
	}
	public static void ShowCancelSureClose(string message, AlertDelegate function)
	{
		if (AlertController.Instance == null)
		{
			Debug.LogError("AlertController is not find!!!");
		}
		isAlert = true;
	}
}
