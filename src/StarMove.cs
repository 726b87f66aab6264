/*
 * Flies a coin along a fixed path while the current activity id is 0 and the player has collected
 * coins. After a frame-counted delay it shows the star, starts one iTween path move and spins the
 * star every frame. It hides the star once this object reaches the end point.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarMove : MonoBehaviour
{
	//设置移动的三个点和终点moveGAMEOBJECT的坐标
	public Vector3 position1;
	public Vector3 position2;
	public Vector3 rotate1;
	public float rotateSpeed1;
	public Vector3 endPosition;
	public Transform endTrans;
	public GameObject star;
	public float moveTime;
	public float delay;
	private float delay0;
	private bool isMove;
	
	List<Vector3> paths = new List<Vector3>();
	
	public int GoldCoinCount;
	
	//Use this for initialization
	void Start ()
	{
		// The end point is taken from endTrans at start, replacing any inspector value.
		endPosition = endTrans.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		int activeId = PlayerSession.getInstance().NowActivityId;
		
		if (activeId == 0 && PlayerSession.getInstance().GetPlayGoldCoins() > 0) {
			if (delay0 > delay) {
				if (!isMove) {
					star.SetActive(true);
					MoveStar();
				
					isMove = true;
				}
				
				RotateStar();
			}
			
			// This grows by 0.01 per frame, not per second, so a delay of 1 waits 100 frames.
			delay0 += 0.01f;
			
			//只有移动的物体的坐标和终点一致时，金币才会消失
			if (base.transform.position == endPosition) {
				star.SetActive(false);	
			}
		}
	}
	
	public void RotateStar ()
	{
		star.transform.Rotate (rotate1 * rotateSpeed1 * Time.deltaTime);
	}
	
	public void MoveStar ()
	{
		paths.Clear();	
		
		paths.Add(star.transform.position);
		paths.Add(position1);
		paths.Add(position2);
		paths.Add(endPosition);
		
		// The path starts at the star's current position, but the tween moves this component's own
		// GameObject.
		iTween.MoveTo (gameObject, iTween.Hash("path", paths.ToArray(),
			"time", moveTime,
			"easetype", "linear"));
	}
}
