/*
 * Shows a tutorial label beside one of several arrow objects through PlayGuideRemote. Each
 * activation hides the previously tracked arrow, tracks the arrow for the new index, moves the
 * label to a fixed spot and sets its text.
 */
using UnityEngine;

public class PlayGuide : MonoBehaviour, PlayGuideRemote {

	public UILabel			guidanceLabel;
	public GameObject[]		guidearrows;
	private static PlayGuide	instance;
	private				GameObject 		lastguidearrow;
	// Use this for initialization
	
	void Awake()
	{
		instance = this;
		// Awake needs guidearrows to have at least one element.
		this.lastguidearrow = guidearrows[0];
	}
	public static PlayGuide GetInstance()
	{
		return instance;
	}
	
	void	PlayGuideRemote.ActiveGuidanceAndShow ( string guidance , int guidanceIndex )
	{
		// Repeating the same arrow is ignored, except for index 0, which always re-applies.
		// guidanceIndex must be a valid guidearrows index.
		if ( guidanceIndex != 0 && this.guidearrows[guidanceIndex] == this.lastguidearrow)
		{
			return;
		}
		this.lastguidearrow.SetActive(false);
		this.lastguidearrow = this.guidearrows[guidanceIndex];
		
		// For indexes outside 0–3, the label keeps its last position.
		switch ( guidanceIndex )
		{
		case 0:guidanceLabel.transform.localPosition = new Vector3(-178.0f,42.8f,0.0f);break;
		case 1:guidanceLabel.transform.localPosition = new Vector3(-178.0f,209.4f,0.0f);break;
		case 2:guidanceLabel.transform.localPosition = new Vector3(-178.0f,64.05f,0.0f);break;
		case 3:guidanceLabel.transform.localPosition = new Vector3(-178.0f,187.3f,0.0f);break;
		}
		
		guidanceLabel.text = guidance;
		guidanceLabel.gameObject.SetActive(true);
	}
	
	void	PlayGuideRemote.DisActiveGuidance ()
	{
		guidanceLabel.gameObject.SetActive(false);
	}
	
	void	PlayGuideRemote.SetGuideAction ( UIEventListener.VoidDelegate funcgtion )
	{
		// Assigns onClick, replacing any earlier handler rather than adding another.
		UIEventListener.Get(guidanceLabel.gameObject).onClick = funcgtion;
	}
}
