/*
 * Shows a timed speech bubble during a run. A dialogue id picks a line of text and a portrait, and
 * then three coroutines play in a chain: foxFrame slides in, then dialogueSprite slides and grows,
 * then messageFame slides and grows. After that, WaitMinutes holds for two seconds and EndDisplay
 * hides everything. Each stage starts the next only when it finishes, so one animation runs at a
 * time; they share m_TimeCount, which each Show method zeroes before starting its coroutine. A new
 * id or EndDisplayForTips stops the chain by coroutine name and resets every element.
 */
using UnityEngine;
using System.Collections;

public class Dialogue : GameBasePanel
{

    public TextMesh dialogueLabel;
    public GameObject dialogueSprite;
    public GameObject dialogueGO;
    public GameObject foxFrame;
    public GameObject messageFame;
    
    public GameObject dia_HTL_Fierce;
	public GameObject dia_HTL_Faint;
	public GameObject cunZhang;
	
	//position
	public Vector3 foxFrame_addPosition;
	public Vector3 message_addPosition;
	public Vector3 fox_addPosition;
	
	//time
  	float m_TimeCount;
    /// <summary>
    /// Length in seconds of each stage. With all three at 1.0 plus the two-second hold, a full
    /// bubble lasts about five seconds of scaled time.
    /// </summary>
    public float foxFram_TimeRound = 1.0f;
    public float message_TimeRound = 1.0f;
    public float fox_TimeRound = 1.0f;
    
    //position
    Vector3 foxFrame_StartPosition;
    Vector3 foxFrame_EndPosition;
    Vector3 message_StartPosition;
    Vector3 message_EndPosition;
    Vector3 fox_StartPosition;
    Vector3 fox_EndPosition;
	
	void Awake()
	{
		dialogueGO.SetActive(true);
	}
	
  	 // show dialogue
  	 public void GetDialogueId(int id)
  	 {
  	 	// The coroutines were started by name, so stopping them with the same strings halts
  	 	// whichever stage is running before the panel is reset and restarted.
  	 	StopCoroutine("popFoxFrame");
  	 	StopCoroutine("popFox");
  	 	StopCoroutine("messageFrame");
  	 	StopCoroutine("WaitMinutes");
  	 	EndDisplay();
  	 	// The model supplies only the icon name; the text comes from the id branches below.
  	 	DialogueModel dialogue = ConfigContext.GetInstance().GetDialogueById(id);
  	 	// An id with no branch here leaves dialogueLabel with whatever text it last had. Example:
  	 	// 32003 shows a pet-specific line when SelectPetId is 56003, and the shield line for 0 or
  	 	// any other pet; 32004 works the same way with pet 56002.
  	 	if(id == 32008)
  	 	{
  	 		ShowDialogueText("抵达"+PlayerSession.getInstance().ShowDistance+"米，\n加油O(∩_∩)O~");
  	 	}
  	 	else if(id == 32005)
  	 	{
  	 		ShowDialogueText("徽章都是你的啦\nO(∩_∩)O~");
  	 	}
  	 	else if(id == 32002)
  	 	{
  	 		ShowDialogueText("撞飞他们！");
  	 	}
  	 	else if(id == 32003)
  	 	{
  	 		if(PlayerSession.getInstance().SelectPetId == 0)
  	 		{
  	 			ShowDialogueText("有了护盾就无敌\nO(∩_∩)O~");
  	 		}
  	 		else if(PlayerSession.getInstance().SelectPetId == 56003)
  	 		{
  	 			ShowDialogueText("不要怕，打打来\n保护你~");
  	 		}
  	 		else
  	 		{
  	 			ShowDialogueText("有了护盾就无敌\nO(∩_∩)O~");
  	 		}
  	 	}
  	 	else if(id == 32004)
  	 	{
  	 		if(PlayerSession.getInstance().SelectPetId == 0)
  	 		{
  	 			ShowDialogueText("吃了蛋糕能跑得\n更远");
  	 		}
  	 		else if(PlayerSession.getInstance().SelectPetId == 56002)
  	 		{
  	 			ShowDialogueText("受伤了？蛋蛋给\n你治疗下~");
  	 		}
  	 		else
  	 		{
  	 			ShowDialogueText("吃了蛋糕能跑得\n更远");
  	 		}
  	 	}
  	 	else if(id == 32001)
  	 	{
  	 		ShowDialogueText("飞起来了哦！！");
  	 	}
  	 	else if(id == 32006)
  	 	{
  	 		ShowDialogueText("这次我一定要抓\n住你");
  	 	}
  	 	else if(id == 32007)
  	 	{
  	 		ShowDialogueText("我一定会回来的\n！！！");
  	 	}
  	 	// EndDisplay has already hidden all three portraits, so only the one chosen here shows.
  	 	ShowDialogueSprite(dialogue.getDialogueIcon());
  	 	StartDisplay();
  	 }
  	 
  	 public void ShowDialogueText(string text)
  	 {
  	 	dialogueLabel.text = text;
  	 }
  	 /// <summary>
  	 /// Any icon name other than the two compared falls through to cunZhang.
  	 /// </summary>
  	 public void ShowDialogueSprite(string iconName)
  	 {
  	 	if(iconName == "Dia_HTL_Fierce")
  	 	{
  	 		dia_HTL_Fierce.SetActive(true);
  	 	}
  	 	else if(iconName == "Dia_HTL_Faint")
  	 	{
  	 		dia_HTL_Faint.SetActive(true);
  	 	}
  	 	else
  	 	{
  	 		cunZhang.SetActive(true);
  	 	}
  	 }
  	 
  	

    //wait
    IEnumerator WaitMinutes()
    {
		// Counts two seconds of Time.deltaTime, which is zero while Time.timeScale is 0, so a
		// paused game keeps the bubble on screen; the pop coroutines behave the same way.
		float usedTime = 0.0f;
		while (usedTime < 2.0f)
		{
			usedTime += Time.deltaTime;
			yield return null;
		}
		EndDisplay();
	}
	
	public void StartDisplay()
	{
		// Hides all three elements so the chain can reveal them one by one; each Show method
		// activates its own element as its stage begins.
		dialogueSprite.gameObject.SetActive(false);
		messageFame.SetActive(false);
		foxFrame.SetActive(false);
		ShowPopFoxFrame();
	}
	/// <summary>
	/// Hides every element and zeroes the scales so the next bubble starts from scratch. It does
	/// not stop coroutines, so a caller that may interrupt a running chain stops them first, as
	/// GetDialogueId does.
	/// </summary>
	public void EndDisplay()
	{
		dia_HTL_Fierce.SetActive(false);
		dia_HTL_Faint.SetActive(false);
		cunZhang.SetActive(false);
		dialogueSprite.gameObject.transform.localPosition = foxFrame_StartPosition;
		dialogueSprite.gameObject.transform.localScale = Vector3.zero;
		dialogueSprite.gameObject.SetActive(false);
		messageFame.transform.localPosition = message_StartPosition;
		messageFame.transform.localScale = Vector3.zero;
		messageFame.SetActive(false);
		foxFrame.transform.localPosition = fox_StartPosition;
		foxFrame.SetActive(false);
	}
	
	/// <summary>
	/// Performs the same stop-and-reset as the start of GetDialogueId, without showing a new line
	/// afterwards.
	/// </summary>
	public void EndDisplayForTips()
	{
		StopCoroutine("popFoxFrame");
  	 	StopCoroutine("popFox");
  	 	StopCoroutine("messageFrame");
  	 	StopCoroutine("WaitMinutes");
  	 	
		dia_HTL_Fierce.SetActive(false);
		dia_HTL_Faint.SetActive(false);
		cunZhang.SetActive(false);
		dialogueSprite.gameObject.transform.localPosition = foxFrame_StartPosition;
		dialogueSprite.gameObject.transform.localScale = Vector3.zero;
		dialogueSprite.gameObject.SetActive(false);
		messageFame.transform.localPosition = message_StartPosition;
		messageFame.transform.localScale = Vector3.zero;
		messageFame.SetActive(false);
		foxFrame.transform.localPosition = fox_StartPosition;
		foxFrame.SetActive(false);
	}
	
	//change
	private void ChangeActive()
	{
		// Flips each of the three elements on its own, so elements that started in different
		// states stay different.
		if(dialogueSprite.gameObject.activeSelf)
		{
			dialogueSprite.gameObject.SetActive(false);
		}
		else
		{
			dialogueSprite.gameObject.SetActive(true);
		}
		if(foxFrame.activeSelf)
		{
			foxFrame.SetActive(false);
		}
		else
		{
			foxFrame.SetActive(true);
		}
		if(messageFame.activeSelf)
		{
			messageFame.SetActive(false);
		}else
		{
			messageFame.SetActive(true);
		}
	}
	
    // Use this for initialization
    void Start()
    {
    	// The positions placed in the scene become each element's end point, and adding the
    	// matching add-position offset gives where its slide begins. The pop coroutines read these
    	// values, so Start must have run before a dialogue is shown.
    	foxFrame_StartPosition = foxFrame.transform.localPosition + foxFrame_addPosition;
    	foxFrame_EndPosition = foxFrame.transform.localPosition;
    	message_StartPosition = messageFame.gameObject.transform.localPosition + message_addPosition;
    	message_EndPosition = messageFame.gameObject.transform.localPosition;
   		fox_StartPosition = dialogueSprite.gameObject.transform.localPosition + fox_addPosition;
    	fox_EndPosition = dialogueSprite.gameObject.transform.localPosition;
    }
    
    // pop fox frame
    private void ShowPopFoxFrame()
    {
    	foxFrame.SetActive(true);
    	m_TimeCount = 0;
        StartCoroutine("popFoxFrame");
    }
    private void ShowPopFox()
    {
    	dialogueSprite.gameObject.SetActive(true);
    	m_TimeCount = 0;
        StartCoroutine("popFox");
    }
    private void ShowPopMessageFrame()
    {
    	messageFame.SetActive(true);
    	m_TimeCount = 0;
        StartCoroutine("messageFrame");
    }
    IEnumerator popFoxFrame()
    {
        float i = 0;
        while (i < foxFram_TimeRound)
        {
            i += Time.deltaTime;
            // t is the time elapsed before this frame divided by the stage length, and
            // Vector3.Lerp clamps it to 0..1. Example: with foxFram_TimeRound at 1.0 and 0.25 s
            // frames, t goes 0, 0.25, 0.5, 0.75, and the loop ends once i reaches 1.0.
            float CalTime = m_TimeCount / foxFram_TimeRound;
            foxFrame.transform.localPosition = Vector3.Lerp(foxFrame_StartPosition, foxFrame_EndPosition, CalTime);
            m_TimeCount += Time.deltaTime;
            yield return null;
        }
        ShowPopFox();
    }
    
    IEnumerator popFox()
    {
        float i = 0;
        while (i < fox_TimeRound)
        {
            i += Time.deltaTime;
            float CalTime = m_TimeCount / fox_TimeRound;
            dialogueSprite.gameObject.transform.localPosition = Vector3.Lerp(fox_StartPosition, fox_EndPosition, CalTime);
            // Scale grows from zero to one over the same t, so the portrait expands while it
            // slides.
            dialogueSprite.gameObject.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, CalTime);
            m_TimeCount += Time.deltaTime;
            yield return null;
        }
        ShowPopMessageFrame();
    }
    IEnumerator messageFrame()
    {
        float i = 0;
        while (i < message_TimeRound)
        {
            i += Time.deltaTime;
            float CalTime = m_TimeCount / message_TimeRound;
            messageFame.transform.localPosition = Vector3.Lerp(message_StartPosition, message_EndPosition, CalTime);
            messageFame.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, CalTime);
            m_TimeCount += Time.deltaTime;
            yield return null;
        }
        // Started by name so that the StopCoroutine("WaitMinutes") calls can cancel it.
        StartCoroutine("WaitMinutes");
    }
}
