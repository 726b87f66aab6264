/*
 * Follows the same two-mode scheme as the DanDan controller, with different actions. When
 * PopViewCloseControl.GetInstance() returns an instance, it sets isDisplay and alternates held
 * top-page poses. Otherwise it pulses a back-head bool. The mode flag is set only in OnEnable,
 * after Awake has cached the hashes and the Animator.
 */
using UnityEngine;

public class XiXiDisplayAnimatorController : MonoBehaviour 
{
	private int isTopPageShow;
	private int isTopPageShow1;
	private int isRun;
	private int isBackHead;
	private int isDisplay;
	
	[HideInInspector]
	public Animator petAnimator;
	
	public GameObject effectOnDisplay;
	public GameObject effectOnGamePlay;
	
	private float time;
	private float cdTime = 4f;
	
	private bool isPlaygameScene;
	private bool isDisplay1;
	
	
	void Awake()
	{
		isTopPageShow = Animator.StringToHash("isTopPageShow");
		isTopPageShow1 = Animator.StringToHash("isTopPageShow1");
		isRun = Animator.StringToHash("isRun");
		isBackHead = Animator.StringToHash("isBackHead");
		isDisplay = Animator.StringToHash("isDisplay");
		
		InitPetAnimator();
	}
	
	public  void InitPetAnimator()
	{
		if (petAnimator == null)
		{
			petAnimator = GetComponent<Animator>();
		}
	}
	
	void OnEnable()
	{
		if (PopViewCloseControl.GetInstance() != null)
		{
			PlayTopPageShow();
			petAnimator.SetBool(isDisplay,true);
			
			effectOnDisplay.SetActive(true);
			effectOnGamePlay.SetActive(false);
		}
		else
		{
			isPlaygameScene = true;
			
			effectOnDisplay.SetActive(false);
			effectOnGamePlay.SetActive(true);
		}
	}
	
	void Update()
	{
		if (isPlaygameScene)
		{
			if ((time += Time.deltaTime) > cdTime)
			{
				time = 0;
				// Integer Random.Range excludes its max, so back-head fires every 5 to 7 seconds
				// after a first wait of 4.
				cdTime = Random.Range(5,8);
				
				PlayBackHead();
			}
		}
		else
		{
			if ((time += Time.deltaTime) > cdTime)
			{
				
				time = 0; 
				
				// PlayTopPageShow sets isDisplay1, so show1 follows each show. Show1 is then held
				// 2 to 4 s and show 3 to 7 s.
				if (isDisplay1)
				{
					 cdTime = Random.Range(2, 5);
					
					isDisplay1 = false;
					PlayTopPageShow1();
				}
				else 
				{	
					cdTime = Random.Range(3, 8);
					PlayTopPageShow();
				}	
			}
		}
	}
	
	
	private void PlayTopPageShow()
	{
		isDisplay1 = true;
		petAnimator.SetBool(isTopPageShow , true);
		petAnimator.SetBool(isTopPageShow1 , false);
		
	}
	
	private void PlayTopPageShow1()
	{
		petAnimator.SetBool(isTopPageShow , false);
		petAnimator.SetBool(isTopPageShow1 , true);
	}
	
	private void PlayBackHead()
	{
		petAnimator.SetBool(isBackHead , true);
		
		// Invoke looks up StopBackHead by name, so renaming that method leaves the bool stuck
		// true.
		Invoke("StopBackHead",.2f);
	}
	
	private void StopBackHead()
	{
		petAnimator.SetBool(isBackHead , false);
	}
}
