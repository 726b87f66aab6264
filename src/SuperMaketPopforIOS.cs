/*
 * On Awake, hides whichever of mask, anchorLeft and anchorRight are assigned and skips the
 * unassigned ones; closeButton is left as it is.
 */
using UnityEngine;

public class SuperMaketPopforIOS : MonoBehaviour
{
	public GameObject mask;
	public GameObject anchorLeft;
	public GameObject anchorRight;
	public GameObject closeButton;

	void Awake()
	{
		if(mask != null)
		{
			mask.gameObject.SetActive (false);
		}
		if (anchorLeft != null)
		{
			anchorLeft.SetActive (false);
		}
		if (anchorRight != null)
		{
			anchorRight.SetActive (false);
		}
	}
}
