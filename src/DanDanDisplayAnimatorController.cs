/*
 * Drives a pet's Animator through timed, randomized bool parameters in one of two modes, chosen in
 * OnEnable. When PopViewCloseControl.GetInstance() returns an instance, Update alternates two held
 * top-page poses. Otherwise Update fires short back-run or jump pulses. Awake caches the hashes
 * and the Animator, which OnEnable and Update both rely on.
 */
using UnityEngine;

public class DanDanDisplayAnimatorController : MonoBehaviour 
{
	private int isTopPageShow;
	private int isTopPageShow1;
	private int isBackRun;
	private int isRun;
	private int isJump;
	private int isDisplay;
	
	public GameObject effectOnDisplay;
	public GameObject effectOnGamePlay;
	
	[HideInInspector]
	public Animator petAnimator;
	
	
	
	private float time;
	private float cdTime = 4f;
	
	private bool isPlaygameScene;
	private bool isDisplay1; 
	
	void Awake()
	{
		isTopPageShow = Animator.StringToHash("isTopPageShow");
		isTopPageShow1 = Animator.StringToHash("isTopPageShow1");
		isBackRun = Animator.StringToHash("isBackRun");
		isRun = Animator.StringToHash("isRun");
		isJump = Animator.StringToHash("isJump");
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
			effectOnGamePlay.SetActive(false);
			effectOnDisplay.SetActive(true);
			
			PlayTopPageShow();
			petAnimator.SetBool(isDisplay,true);
		}
		else
		{
			effectOnDisplay.SetActive(false);
			effectOnGamePlay.SetActive(true);
			
			isPlaygameScene = true;
		}
	}
	
	void Update()
	{
		if (isPlaygameScene)
		{
			if ((time += Time.deltaTime) > cdTime)
			{
				time = 0;
				// Integer Random.Range excludes its upper bound. The next wait is therefore 3 or 4
				// seconds, and num is 1 to 10, so back-run (1–5) and jump (6–10) are equally
				// likely.
				cdTime = Random.Range(3,5);
				int num = Random.Range(1,11);
				if (num <= 5)
				{
					PlayBackRun();
				}
				else 
				{
					PlayJump();
				}
			}
		}
		else 
		{
			if ((time += Time.deltaTime) > cdTime)
			{
				
				time = 0; 
				
				// PlayTopPageShow sets isDisplay1, so the poses alternate: show1 is held for 2 to
				// 4 s, then show is held for 3 to 7 s.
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
	
	private void PlayBackRun()
	{
		petAnimator.SetBool(isBackRun , true);
		
		// Invoke finds StopBackRun by its name string, so renaming that method leaves isBackRun
		// stuck true instead of pulsing for 0.2 s.
		Invoke("StopBackRun",.2f);
	}
	
	private void StopBackRun()
	{
		petAnimator.SetBool(isBackRun , false);
	}
	private void PlayJump()
	{
		petAnimator.SetBool(isJump , true);
		
		Invoke("StopJump",.2f);
	}
	
	private void StopJump()
	{
		petAnimator.SetBool(isJump , false);
	}
}
