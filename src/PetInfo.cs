/*
 * Plays random short Animator pulses on a pet every couple of seconds. In OnEnable it shows one of
 * two effect objects, depending on whether PopViewCloseControl.GetInstance() returns an instance.
 * Each pulse sets a bool, and a 0.2 s Invoke clears it by method name.
 */
using UnityEngine;

/// <summary>
/// Guarantees an Animator on this object for the GetComponent call in InitPetAnimator.
/// </summary>
[RequireComponent(typeof(Animator))]
public class PetInfo : MonoBehaviour 
{
	private int isTurnHead;
	private int isTopPageShow;
	private int isTopPageShow1;
	
	[HideInInspector]
	public Animator petAnimator;
	
	public GameObject effectOnDisplay;
	public GameObject effectOnGamePlay;
	
	
	private float time;
	private float cdTime = 2f;
	
	// Use this for initialization
	void Awake()
	{
		isTurnHead = Animator.StringToHash("isTurnHead");
		isTopPageShow = Animator.StringToHash("isTopPageShow");
		isTopPageShow1 = Animator.StringToHash("isTopPageShow1");

		InitPetAnimator();
	}
	
	void OnEnable()
	{
		if (PopViewCloseControl.GetInstance() != null)
		{
			effectOnDisplay.SetActive(true);
			effectOnGamePlay.SetActive(false);
		}
		else 
		{
			effectOnDisplay.SetActive(false);
			effectOnGamePlay.SetActive(true);
		}
	}

	public  void InitPetAnimator()
	{
		if (petAnimator == null)
		{
			petAnimator = GetComponent<Animator>();
		}
	}
	
	// Update is called once per frame
	void Update() 
	{
		if ((time += Time.deltaTime) > cdTime)
		{
			time = 0; 
			
			// Integer Random.Range excludes its upper bound, so this always yields 2 seconds. num
			// runs 1 to 10: 1–2 turns the head (20%), 8–10 plays show1 (30%) and 3–7 plays show
			// (50%).
			cdTime = Random.Range(2,3);
			
			int num = Random.Range(1,11);
			
			if (num <= 2)
			{
				PlayTurnHead();
			}
			else if (num >= 8)
			{
				PlayTopPageShow1();
			}
			else
			{
				PlayTopPageShow();
			}
		}
	}
	
	private void PlayTurnHead()
	{
		petAnimator.SetBool(isTurnHead , true);
		
		Invoke("StopTurnHead",.2f);
	}
	
	private void StopTurnHead()
	{
		petAnimator.SetBool(isTurnHead , false);
	}
	
	private void PlayTopPageShow()
	{
		petAnimator.SetBool(isTopPageShow , true);
		
		Invoke("StopTopPageShow",.2f);
	}
	
	private void StopTopPageShow()
	{
		petAnimator.SetBool(isTopPageShow , false);
	}
	
	private void PlayTopPageShow1()
	{
		petAnimator.SetBool(isTopPageShow1 , true);
		
		Invoke("StopTopPageShow1",.2f);
	}
	
	private void StopTopPageShow1()
	{
		petAnimator.SetBool(isTopPageShow1 , false);
	}
}
