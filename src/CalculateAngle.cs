using UnityEngine;

public class CalculateAngle : MonoBehaviour {

#region 旋转方向的计算方法
	/** 处处垂直方向移动计算方法
	 * 
	 * 处处垂直方向移动计算方法
	 * @param form 
	 * @param to 
	 * @return float
	 * 
	 */
	public static float GetAngle(Vector3 form,Vector3 to) {
		Vector3 split = Vector3.zero;
		split.x = to.x;
		split.y = form.y;
		float ExpositeRise = to.y-split.y;
		float ExpositeRun = split.x-form.x;
		float VerticalRate = ExpositeRise/ExpositeRun;
		return RadToDegree(Mathf.Atan(VerticalRate));
	}
	
	/**
	 * 弧度转角度
	 * 
	 * @param radius 
	 * @return float
	 * 
	 */
	public static float RadToDegree(float radius) { 
		return radius * 180.0f / (float)Mathf.PI;
	}
#endregion
}
