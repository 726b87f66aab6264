/*
 * Shows or hides the assigned flyCraft object when asked.
 */
using UnityEngine;

public class FlyCraft : MonoBehaviour {
	
	public GameObject flyCraft;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void setFlyCraftActive(bool active)
	{
		flyCraft.SetActive(active);
	}
}
