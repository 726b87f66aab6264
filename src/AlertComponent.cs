/*
 * Animates one toast from appearance to removal. Start sizes the background to the label and runs
 * a color tween, and when that tween completes, DispearAlert is scheduled after waitTime.
 * DispearAlert slides the object down by offMove, and when that move ends, DispearComplete calls
 * the removal delegate and destroys the object. The alert, WaitTime and function setters must be
 * used before Start, because Start is where they are read.
 */
using UnityEngine;

/// <summary>
/// 警告视图组建
/// </summary>
public class AlertComponent : MonoBehaviour
{
	//是否销毁
	private bool isDispear = false;
	//文本组建
	public UILabel label;
	//背景图片
	public UISprite background;
	//删除委托
	private AlertRemove _function;
	//自身transform
	private Transform selfTransform;
	//是否已经释放
	private bool _disposed = false;
	//消失的偏移量
	public float offMove = 50;
	//停留时间
	private float waitTime = 1;
	//消失时间
	public float intervalTime = 0.5f;
	//文本
	private string _alert = string.Empty;
	//Use this for initialization
	void Start()
	{
		selfTransform = transform;
		if (label == null)
		{
			FindLabel();
		}
		Show();
	}
	private void FindLabel()
	{
		label = GetComponentInChildren<UILabel>();
		if (label == null)
		{
			Debug.LogWarning("can not find alert label!!!");
		}
	}
	#region property
	public AlertRemove function
	{
		set
		{
			_function = value;
		}
	}
	public string alert
	{
		set
		{
			_alert = value;
		}
	}
	public float WaitTime
	{
		set
		{
			waitTime = value;
		}
	}
	#endregion
	/// <summary>
	/// 提前消失
	/// </summary>
	public void Dispear()
	{
		if (isDispear)
		{
			return;
		}
		this.CancelInvoke("DispearAlert");
		DispearAlert();
	}
	//显示
	private void Show()
	{
		label.text = _alert;
		// Pads the background by 30 on each axis around the label, e.g. a 200x40 label gives a
		// 230x70 background.
		background.width = label.width + 30;
		background.height = label.height + 30;

		iTween.ColorTo(label.gameObject, iTween.Hash("time", intervalTime, "oncomplete", "ShowComplete", "oncompletetarget", gameObject));

	}
	//显示完成
	void ShowComplete()
	{
		Invoke("DispearAlert", waitTime);
	}
	//消失提示
	void DispearAlert()
	{
		// selfTransform is null before Start or after Dispose. An alert dismissed through Dispear
		// before its Start has run returns here, and it later still shows and waits normally.
		if (selfTransform == null)
		{
			return;
		}
		isDispear = true;
		float yPos = selfTransform.localPosition.y - offMove;

		Vector3 targetPos = new Vector3(selfTransform.localPosition.x, yPos, selfTransform.localPosition.z);

		TweenPosition.Begin(this.gameObject, intervalTime, targetPos);

		// Only this iTween call names a completion handler, so DispearComplete depends on it;
		// TweenPosition moves toward the same target.
		iTween.MoveTo(gameObject, iTween.Hash("time", intervalTime, "y", yPos, "islocal", true, "oncomplete", "DispearComplete", "oncompletetarget", gameObject));
	}

	//显示完成以后
	private void DispearComplete()
	{
		if (_function != null)
		{
			_function(this);
		}
		if (gameObject != null)
		{
			Destroy(gameObject);
		}
	}

	#region IDispose
	protected void Dispose(bool disposing)
	{
		if (!_disposed)
			if (disposing)
			{
				Destroy(gameObject);
				selfTransform = null;
			}
		_disposed = true;
	}
	#endregion
}
